/*
 * Shows a fixed message with a single OK button, which is also the Enter key and closes the form
 * with DialogResult.OK.
 */
namespace ElementBrowser
{
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Tells the user that something in the browser failed.
    /// </summary>
    public class ErrorReport : Form
    {
        public ErrorReport()
        {
            // The text never changes, so every caller shows the same message whatever failed.
            var message = new Label { Text = "Element Browser experienced an error. The last action could not be completed.", Bounds = new Rectangle(12, 12, 320, 40) };
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Bounds = new Rectangle(257, 60, 75, 25) };
            Controls.AddRange(new Control[] { message, ok });
            AcceptButton = ok;
            Text = "Element Browser";
            ClientSize = new Size(344, 97);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
        }
    }
}
