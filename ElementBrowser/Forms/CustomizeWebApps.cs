/*
 * Loads the twenty DockItem settings into a multi-line box, one per line. On OK it writes the
 * first twenty lines back, trimmed and in order. MainForm's CreateDockItems reads the same
 * settings to show and label the dock buttons.
 */
namespace ElementBrowser
{
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Edits the web application dock: one address per line, lines 1 to 20 for DockItem1 to DockItem20.
    /// </summary>
    public class CustomizeWebApps : Form
    {
        public CustomizeWebApps()
        {
            var settings = Properties.Settings.Default;
            var items = new TextBox { Multiline = true, ScrollBars = ScrollBars.Vertical, WordWrap = false, Bounds = new Rectangle(12, 32, 400, 300) };
            var lines = new string[20];
            for (int i = 0; i < 20; i++)
            {
                lines[i] = (string)settings["DockItem" + (i + 1)];
            }
            items.Lines = lines;
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Bounds = new Rectangle(256, 340, 75, 25) };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Bounds = new Rectangle(337, 340, 75, 25) };
            ok.Click += (s, e) =>
            {
                for (int i = 0; i < 20; i++)
                {
                    // Missing lines clear their settings and lines after the twentieth are
                    // dropped. With three lines typed, DockItem1 to DockItem3 take them and
                    // DockItem4 to DockItem20 become empty.
                    settings["DockItem" + (i + 1)] = i < items.Lines.Length ? items.Lines[i].Trim() : "";
                }
                settings.Save();
            };
            Controls.AddRange(new Control[] { new Label { Text = "Dock addresses, one a line:", Bounds = new Rectangle(12, 10, 400, 20) }, items, ok, cancel });
            // Only CancelButton is set, so Enter in the multi-line box is not taken by a default
            // button.
            CancelButton = cancel;
            Text = "Customize web applications";
            ClientSize = new Size(424, 377);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
        }
    }
}
