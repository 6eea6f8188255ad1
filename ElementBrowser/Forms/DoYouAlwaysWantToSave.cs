/*
 * Asks a Yes or No question and hands the answer back to the caller as DialogResult.Yes or
 * DialogResult.No. The form itself stores only the never-remind flag, never the answer.
 */
namespace ElementBrowser
{
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Asked on exit. "Never remind me again" stores NeverRemindMeAgainAboutRestore = "Yes", so it is not asked again.
    /// </summary>
    public class DoYouAlwaysWantToSave : Form
    {
        public DoYouAlwaysWantToSave()
        {
            var message = new Label { Text = "Do you always want to save your tabs when you close Element Browser?", Bounds = new Rectangle(12, 12, 320, 30) };
            var neverRemind = new CheckBox { Text = "Never remind me again", Bounds = new Rectangle(12, 50, 160, 24) };
            var yes = new Button { Text = "Yes", DialogResult = DialogResult.Yes, Bounds = new Rectangle(176, 80, 75, 25) };
            var no = new Button { Text = "No", DialogResult = DialogResult.No, Bounds = new Rectangle(257, 80, 75, 25) };
            // FormClosed runs however the dialog ends (Yes, No, Esc or the close box), so a ticked
            // box is saved in every case. An unticked box leaves the stored setting as it was
            // rather than resetting it.
            FormClosed += (s, e) =>
            {
                if (neverRemind.Checked)
                {
                    Properties.Settings.Default.NeverRemindMeAgainAboutRestore = "Yes";
                    Properties.Settings.Default.Save();
                }
            };
            Controls.AddRange(new Control[] { message, neverRemind, yes, no });
            AcceptButton = yes;
            CancelButton = no;
            Text = "Element Browser";
            ClientSize = new Size(344, 117);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
        }
    }
}
