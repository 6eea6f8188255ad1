namespace ElementBrowser
{
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// A site in a window of its own, without the browser around it.
    /// </summary>
    public class ApplicationView : Form
    {
        public readonly WebKit.WebKitBrowser webBrowser1 = new WebKit.WebKitBrowser { Dock = DockStyle.Fill };

        public ApplicationView()
        {
            Controls.Add(webBrowser1);
            Text = "Element Browser";
            ClientSize = new Size(800, 600);
        }
    }
}
