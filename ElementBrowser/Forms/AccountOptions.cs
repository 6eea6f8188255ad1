/*
 * Shows the account name, a user picture chosen from the file names in VirtualStore/UserPics and
 * the sign-in state on three tabs. The name and picture are written back and saved only when OK is
 * clicked; Cancel or closing the window writes nothing.
 */
namespace ElementBrowser
{
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// The Element One account on three pages: the account name, the user picture (a file in
    /// VirtualStore\UserPics) and who is signed in.
    /// </summary>
    public class AccountOptions : Form
    {
        /// <summary>
        /// The tab control and its pages are public fields, so a caller can reach them before
        /// showing the dialog.
        /// </summary>
        public readonly TabControl tabControl1 = new TabControl { Bounds = new Rectangle(12, 12, 360, 120) };
        public readonly TabPage tabPage1 = new TabPage("Name"), tabPage2 = new TabPage("Picture"), tabPage3 = new TabPage("Account");

        public AccountOptions()
        {
            var settings = Properties.Settings.Default;
            var accountName = new TextBox { Text = settings.AccountName, Bounds = new Rectangle(12, 12, 320, 20) };
            var userPic = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Bounds = new Rectangle(12, 12, 320, 20) };
            // Only the file names are listed, sorted. Directory.GetFiles throws if the folder is
            // missing, and then the dialog is not built.
            userPic.Items.AddRange(Directory.GetFiles("VirtualStore/UserPics").Select(Path.GetFileName).OrderBy(n => n).ToArray());
            // A stored picture that isn't in the list leaves nothing selected, and the ?? in the
            // OK handler then keeps the stored name.
            userPic.SelectedItem = settings.UserPic;
            tabPage1.Controls.Add(accountName);
            tabPage2.Controls.Add(userPic);
            // The sign-in text is fixed when the dialog is built, so editing the name on the first
            // tab doesn't change it until the dialog is opened again.
            tabPage3.Controls.Add(new Label { Text = settings.AccountName == "" ? "You are not signed in to Element One." : "Signed in to Element One as " + settings.AccountName + ".", Bounds = new Rectangle(12, 12, 320, 40) });
            tabControl1.TabPages.AddRange(new[] { tabPage1, tabPage2, tabPage3 });
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Bounds = new Rectangle(216, 140, 75, 25) };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Bounds = new Rectangle(297, 140, 75, 25) };
            ok.Click += (s, e) =>
            {
                settings.AccountName = accountName.Text;
                settings.UserPic = (string)userPic.SelectedItem ?? settings.UserPic;
                settings.Save();
            };
            Controls.AddRange(new Control[] { tabControl1, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
            Text = "Account options";
            ClientSize = new Size(384, 177);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
        }
    }
}
