/*
 * Loads the account, password, search engine, theme and display settings into a fixed dialog. Only
 * OK writes every control back and saves; Cancel or closing the window writes nothing. Passwords
 * are stored in protected form: Unprotect turns the stored text into what the masked boxes show,
 * and Protect turns the box text back into stored form, so the two must stay inverses of each
 * other. The theme list is the sorted folder names under VirtualStore/Themes.
 */
namespace ElementBrowser
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Security.Cryptography;
    using System.Text;
    using System.Windows.Forms;

    /// <summary>
    /// The accounts the browser signs in with at start (Twitter and MSN), the search engine, the theme (a folder in
    /// VirtualStore\Themes) and the animation and tab thumbnail options.
    /// </summary>
    public class Preferences : Form
    {
        /// <summary>
        /// These controls are fields because the OK handler reads them after the constructor has
        /// returned.
        /// </summary>
        private readonly TextBox twitterAccount, twitterPassword, msnAccount, msnPassword, searchEngine;
        private readonly ComboBox theme = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Bounds = new Rectangle(128, 152, 200, 20) };
        private readonly CheckBox themingEnabled, animations, liveTabs, highQualityTabs;

        public Preferences()
        {
            var settings = Properties.Settings.Default;
            twitterAccount = AddField("Twitter account:", 12, settings.TwitterAccount, false);
            // Unprotect runs at load, so the box holds plain text behind the mask, and a value
            // stored in plain form shows as it is.
            twitterPassword = AddField("Twitter password:", 40, Unprotect(settings.TwitterPW), true);
            msnAccount = AddField("MSN account:", 68, settings.MSNAccount, false);
            msnPassword = AddField("MSN password:", 96, Unprotect(settings.MSNPassword), true);
            searchEngine = AddField("Search engine:", 124, settings.MySearchEngine, false);
            // Directory.GetDirectories throws if VirtualStore/Themes is missing from the working
            // directory, and then the dialog is not built.
            theme.Items.AddRange(Directory.GetDirectories("VirtualStore/Themes").Select(Path.GetFileName).OrderBy(n => n).ToArray());
            // A stored theme with no matching folder leaves nothing selected, and OK then keeps
            // the stored value.
            theme.SelectedItem = settings.Theme;
            Controls.AddRange(new Control[] { new Label { Text = "Theme:", Bounds = new Rectangle(12, 155, 110, 20) }, theme });
            themingEnabled = AddCheck("Use the theme", 180, settings.ThemingEnabled);
            animations = AddCheck("Animations", 204, settings.Animations);
            liveTabs = AddCheck("Live tab thumbnails", 228, settings.LiveTabs);
            highQualityTabs = AddCheck("High-quality tab thumbnails", 252, settings.HighQualityTabs);
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Bounds = new Rectangle(172, 282, 75, 25) };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Bounds = new Rectangle(253, 282, 75, 25) };
            ok.Click += (s, e) =>
            {
                settings.TwitterAccount = twitterAccount.Text;
                // Protect runs on every OK, so a password still stored in plain form is saved in
                // protected form from then on.
                settings.TwitterPW = Protect(twitterPassword.Text);
                settings.MSNAccount = msnAccount.Text;
                settings.MSNPassword = Protect(msnPassword.Text);
                settings.MySearchEngine = searchEngine.Text;
                settings.Theme = (string)theme.SelectedItem ?? settings.Theme;
                settings.ThemingEnabled = themingEnabled.Checked;
                settings.Animations = animations.Checked;
                settings.LiveTabs = liveTabs.Checked;
                settings.HighQualityTabs = highQualityTabs.Checked;
                settings.Save();
            };
            Controls.AddRange(new Control[] { ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
            Text = "Preferences";
            ClientSize = new Size(340, 319);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
        }

        /// <summary>
        /// A password as kept in the settings: protected for the current user, so the settings file alone doesn't give
        /// it away. Empty stays empty.
        /// </summary>
        internal static string Protect(string password)
        {
            // The password is encoded as UTF-8, protected with DPAPI for the current Windows user
            // and stored as Base64. Null and empty come back unchanged, so an unset password stays
            // unset.
            return string.IsNullOrEmpty(password) ? password : Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(password), null, DataProtectionScope.CurrentUser));
        }

        /// <summary>The password that Protect kept; a value stored before passwords were protected is read as it is.</summary>
        internal static string Unprotect(string stored)
        {
            try
            {
                return string.IsNullOrEmpty(stored) ? stored : Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(stored), null, DataProtectionScope.CurrentUser));
            }
            catch (Exception e) when (e is FormatException || e is CryptographicException)
            {
                // Text that isn't Base64 raises FormatException, and Base64 that isn't a blob this
                // user can open raises CryptographicException. Both return the stored text
                // unchanged, so a value protected under another Windows account shows as its
                // Base64 form.
                return stored;
            }
        }

        private TextBox AddField(string caption, int y, string value, bool password)
        {
            var box = new TextBox { Text = value, UseSystemPasswordChar = password, Bounds = new Rectangle(128, y, 200, 20) };
            // The caption starts 3 pixels below its box's top so that its text lines up with the
            // text in the box.
            Controls.Add(new Label { Text = caption, Bounds = new Rectangle(12, y + 3, 110, 20) });
            Controls.Add(box);
            return box;
        }

        private CheckBox AddCheck(string caption, int y, bool value)
        {
            var box = new CheckBox { Text = caption, Checked = value, Bounds = new Rectangle(12, y, 316, 20) };
            Controls.Add(box);
            return box;
        }
    }
}
