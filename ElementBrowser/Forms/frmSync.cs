/*
 * Builds a small window whose UserName label the caller fills in. MainForm's Sync_Tick creates one
 * and shows it without blocking.
 */
namespace LansaVo.ElementOne.BookmarkSync
{
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// The bookmark sync window, showing the account (UserName) the caller fills in.
    /// </summary>
    public class frmSync : Form
    {
        public readonly Label UserName = new Label { Bounds = new Rectangle(12, 36, 300, 20) };

        public frmSync()
        {
            // Close carries no DialogResult, so its click handler closes the form itself. No
            // StartPosition is set, so the window takes the default placement.
            var close = new Button { Text = "Close", Bounds = new Rectangle(237, 64, 75, 25) };
            close.Click += (s, e) => Close();
            Controls.AddRange(new Control[] { new Label { Text = "Bookmarks are synchronised for:", Bounds = new Rectangle(12, 12, 300, 20) }, UserName, close });
            Text = "Bookmark sync";
            ClientSize = new Size(324, 101);
            FormBorderStyle = FormBorderStyle.FixedDialog;
        }
    }
}
