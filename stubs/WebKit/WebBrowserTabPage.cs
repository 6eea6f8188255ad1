// Stand-in for the WebKit test application's WebBrowserTabPage: a tab page holding one browser, titled by its page.
using System.Windows.Forms;
using WebKit;

namespace WebKitBrowserTest
{
    public class WebBrowserTabPage : TabPage
    {
        public WebKitBrowser browser = new WebKitBrowser { Dock = DockStyle.Fill };

        public WebBrowserTabPage()
        {
            Text = "New Tab";
            Controls.Add(browser);
            browser.DocumentTitleChanged += (sender, e) => Text = browser.DocumentTitle;
        }
    }
}
