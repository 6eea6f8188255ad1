/*
 * Asks for confirmation. Only a click on Clear writes an empty string to HistoryItem1 through
 * HistoryItem15 and saves; Cancel, Esc or closing the window writes nothing.
 */
namespace ElementBrowser
{
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Empties the stored history (HistoryItem1 to 15).
    /// </summary>
    public class ClearPrivateData : Form
    {
        public ClearPrivateData()
        {
            var message = new Label { Text = "Clear the history of the sites you have visited?", Bounds = new Rectangle(12, 12, 320, 30) };
            var clear = new Button { Text = "Clear", DialogResult = DialogResult.OK, Bounds = new Rectangle(176, 50, 75, 25) };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Bounds = new Rectangle(257, 50, 75, 25) };
            clear.Click += (s, e) =>
            {
                // Each name is built as HistoryItem plus a number from 1 to 15, so each must exist
                // as a setting or the indexer throws. MainForm sizes its history drop-down to 40
                // when HistoryItem1 is empty.
                for (int i = 1; i <= 15; i++)
                {
                    Properties.Settings.Default["HistoryItem" + i] = "";
                }
                Properties.Settings.Default.Save();
            };
            Controls.AddRange(new Control[] { message, clear, cancel });
            AcceptButton = clear;
            CancelButton = cancel;
            Text = "Clear private data";
            ClientSize = new Size(344, 87);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
        }
    }
}
