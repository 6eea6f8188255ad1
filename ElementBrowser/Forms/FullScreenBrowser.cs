namespace ElementBrowser
{
    using System.Windows.Forms;

    /// <summary>
    /// The page on the whole screen, in FullScreenAx. F11 or Escape leaves it.
    /// </summary>
    public class FullScreenBrowser : Form
    {
        public readonly WebKit.WebKitBrowser FullScreenAx = new WebKit.WebKitBrowser { Dock = DockStyle.Fill };

        public FullScreenBrowser()
        {
            Controls.Add(FullScreenAx);
            FormBorderStyle = FormBorderStyle.None;
            // Without a window manager (Xvfb) Maximized alone leaves the window small.
            StartPosition = FormStartPosition.Manual;
            Bounds = Screen.PrimaryScreen.Bounds;
            WindowState = FormWindowState.Maximized;
            KeyPreview = true;
            KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.F11 || e.KeyCode == Keys.Escape)
                {
                    Close();
                }
            };
        }
    }
}
