/*
 * Builds a report window whose title label, read-only address box and screenshot box are public
 * fields the caller fills before showing it. Close is the only action and returns DialogResult.OK.
 */
namespace ElementBrowser
{
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Reports a page that shows wrongly: its title, address and a screenshot, as the caller fills them in.
    /// </summary>
    public class KnownIssues : Form
    {
        public readonly Label lblPageTitle = new Label { Bounds = new Rectangle(12, 12, 456, 20) };
        public readonly TextBox URLBox = new TextBox { ReadOnly = true, Bounds = new Rectangle(12, 36, 456, 20) };
        /// <summary>
        /// Zoom scales the screenshot to fit the 456 by 260 box while keeping its aspect ratio.
        /// </summary>
        public readonly PictureBox Screenshot = new PictureBox { SizeMode = PictureBoxSizeMode.Zoom, BorderStyle = BorderStyle.FixedSingle, Bounds = new Rectangle(12, 64, 456, 260) };

        public KnownIssues()
        {
            var close = new Button { Text = "Close", DialogResult = DialogResult.OK, Bounds = new Rectangle(393, 334, 75, 25) };
            Controls.AddRange(new Control[] { lblPageTitle, URLBox, Screenshot, close });
            AcceptButton = close;
            Text = "Report a page";
            ClientSize = new Size(480, 371);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
        }
    }
}
