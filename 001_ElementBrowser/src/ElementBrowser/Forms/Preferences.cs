namespace ElementBrowser
{
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// The accounts the browser signs in with at start: Twitter and MSN.
    /// </summary>
    public class Preferences : Form
    {
        private readonly TextBox twitterAccount, twitterPassword, msnAccount, msnPassword;

        public Preferences()
        {
            var settings = Properties.Settings.Default;
            twitterAccount = AddField("Twitter account:", 12, settings.TwitterAccount, false);
            twitterPassword = AddField("Twitter password:", 40, settings.TwitterPW, true);
            msnAccount = AddField("MSN account:", 68, settings.MSNAccount, false);
            msnPassword = AddField("MSN password:", 96, settings.MSNPassword, true);
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Bounds = new Rectangle(172, 130, 75, 25) };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Bounds = new Rectangle(253, 130, 75, 25) };
            ok.Click += (s, e) =>
            {
                settings.TwitterAccount = twitterAccount.Text;
                settings.TwitterPW = twitterPassword.Text;
                settings.MSNAccount = msnAccount.Text;
                settings.MSNPassword = msnPassword.Text;
                settings.Save();
            };
            Controls.AddRange(new Control[] { ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
            Text = "Preferences";
            ClientSize = new Size(340, 167);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
        }

        private TextBox AddField(string caption, int y, string value, bool password)
        {
            var box = new TextBox { Text = value, UseSystemPasswordChar = password, Bounds = new Rectangle(128, y, 200, 20) };
            Controls.Add(new Label { Text = caption, Bounds = new Rectangle(12, y + 3, 110, 20) });
            Controls.Add(box);
            return box;
        }
    }
}
