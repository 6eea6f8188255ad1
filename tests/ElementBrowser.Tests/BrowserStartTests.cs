/*
 * Checks a newly started browser: the address bar and first tab show, the second tab is hidden,
 * the first tab is on the home page stored in the preference file, and no dialog came up.
 */
using System.IO;
using System.Windows.Forms;
using WebKit;
using Xunit;

namespace ElementBrowser.Tests
{
    public class BrowserStartTests
    {
        [Fact]
        public void StartsWithTheAddressBarAndTheFirstTabOnTheHomePage()
        {
            using (var browser = new Browser())
            {
                string home = File.ReadAllText("VirtualStore/Pref/Homepage.pref");
                var tab1 = browser.Get<WebKitBrowser>("Tab1Browser");
                Assert.True(browser.Get<TextBox>("AddressBar").Visible);
                Assert.True(tab1.Visible);
                Assert.False(browser.Get<WebKitBrowser>("Tab2Browser").Visible);
                Assert.Equal(home, tab1.Url.ToString().TrimEnd('/'));
                Assert.Empty(browser.Dialogs);
            }
        }
    }
}
