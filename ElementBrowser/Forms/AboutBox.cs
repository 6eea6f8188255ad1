/*
 * Builds a fixed-size dialog, centred on its owner, that shows the program name and the version of
 * the assembly defining the form's runtime type. OK, which is also the Enter key, closes it with
 * DialogResult.OK.
 */
namespace ElementBrowser
{
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// The browser's name and version.
    /// </summary>
    public class AboutBox : Form
    {
        public AboutBox()
        {
            var name = new Label { Text = "Element Browser", Font = new Font(Font.FontFamily, 14f), Bounds = new Rectangle(12, 12, 300, 30) };
            // GetName().Version is the four-part assembly version, so the label reads Version
            // followed by major.minor.build.revision.
            var version = new Label { Text = "Version " + GetType().Assembly.GetName().Version, Bounds = new Rectangle(12, 46, 300, 20) };
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Bounds = new Rectangle(237, 76, 75, 25) };
            Controls.AddRange(new Control[] { name, version, ok });
            AcceptButton = ok;
            Text = "About Element Browser";
            ClientSize = new Size(324, 113);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
        }
    }
}
