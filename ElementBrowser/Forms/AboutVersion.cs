/*
 * Lays out a white panel with a title and four caption and value rows. The value labels are public
 * fields, so the hosting code writes the version, build, milestone and user agent text into them
 * after construction.
 */
namespace ElementBrowserSpecialPages
{
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// The about: page: version, build, milestone and user agent, as the browser fills them in.
    /// </summary>
    public class AboutVersion : UserControl
    {
        public readonly Label lblVersion, lblBuild, lblMilestone, UserAgent;

        public AboutVersion()
        {
            BackColor = Color.White;
            Controls.Add(new Label { Text = "Element Browser", Font = new Font(Font.FontFamily, 14f), Bounds = new Rectangle(20, 20, 400, 30) });
            lblVersion = AddRow("Version:", 60);
            lblBuild = AddRow("Build:", 84);
            lblMilestone = AddRow("Milestone:", 108);
            UserAgent = AddRow("User agent:", 132);
        }

        /// <summary>
        /// Puts the caption at x 20 and an auto-sized value label at x 120 on row y. The rows run
        /// 24 pixels apart, from 60 to 132, and AutoSize lets a long value such as the user agent
        /// run as wide as it needs.
        /// </summary>
        private Label AddRow(string caption, int y)
        {
            var value = new Label { AutoSize = true, Location = new Point(120, y) };
            Controls.Add(new Label { Text = caption, Bounds = new Rectangle(20, y, 100, 20) });
            Controls.Add(value);
            return value;
        }
    }
}
