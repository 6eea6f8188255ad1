using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElementBrowser.Properties;
using WebKit;
using Xunit;

namespace ElementBrowser.Tests
{
    public class BrowsingTests
    {
        static WebKitBrowser Tab1(Browser browser) => browser.Get<WebKitBrowser>("Tab1Browser");

        static string Address(Browser browser) => browser.Get<TextBox>("AddressBar").Text;

        /// <summary>
        /// Raises the protected OnClick by reflection so that the Click handlers the form attached
        /// run; a ListBox, clicked this way below, has no PerformClick.
        /// </summary>
        static void Click(Control control) =>
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });

        /// <summary>
        /// Maps each name to the path "/name", with the name as the page title and "Text of" plus
        /// the name as the body; Serve("a") thus gives a window title starting "a - " and the page
        /// text "Text of a" that the copy test expects.
        /// </summary>
        static PageServer Serve(params string[] names)
        {
            var server = new PageServer();
            foreach (string name in names) server.Pages["/" + name] = "<title>" + name + "</title>Text of " + name;
            return server;
        }

        [Fact]
        public void EnterOrGoLoadsAndRecordsTheAddress()
        {
            using (var server = Serve("a", "rss"))
            using (var browser = new Browser())
            {
                string a = server.Address + "a";
                // After a loads, its address sits at index 1 of both history lists and in the
                // HistoryItem2 setting, not in the first slot.
                browser.Type(a);
                Assert.Equal("a - Element Browser", browser.Form.Text);
                Assert.Equal(a, Address(browser));
                Assert.Equal(a, browser.Get<ListBox>("historyList").Items[1]);
                Assert.Equal(a, browser.Get<ListBox>("visitedUrls").Items[1]);
                Assert.Equal(a, Settings.Default.HistoryItem2);
                // The pages at "/a" and "/rss" differ only in name, so whether the feed button
                // shows follows the address: hidden here, shown after "/rss" loads.
                Assert.False(browser.Get<PictureBox>("rssButton").Visible);
                Assert.Equal("Reload", browser.Get<ButtonX>("StopRefreshButton").Tooltip); // the page is in
                Assert.False(browser.Get<PictureBox>("LoadingIndicator").Visible);
                // Setting the text and calling the Go handler directly takes the Go button's route
                // instead of Type.
                browser.Get<TextBox>("AddressBar").Text = server.Address + "rss";
                browser.Loads(() => browser.Call("btnGo_Click", null, EventArgs.Empty));
                Assert.Equal("rss - Element Browser", browser.Form.Text);
                Assert.True(browser.Get<PictureBox>("rssButton").Visible);
            }
        }

        [Fact]
        public void AnEmptyAddressWarnsAndLoadsABlankPage()
        {
            using (var server = Serve("a"))
            using (var browser = new Browser())
            {
                browser.Type(server.Address + "a");
                // An empty address after a loaded page gives about:blank in the tab and exactly
                // one warning dialog.
                browser.Type("");
                Assert.Equal("about:blank", Tab1(browser).Url.ToString());
                Assert.Single(browser.Dialogs);
            }
        }

        [Fact]
        public void BackAndForwardMoveThroughThePages()
        {
            using (var server = Serve("a", "b"))
            using (var browser = new Browser())
            {
                browser.Type(server.Address + "a");
                browser.Type(server.Address + "b");
                // From page b, Back must put a's address in the bar and Forward must put b's back,
                // so both buttons keep the bar in step.
                browser.Loads(() => browser.Call("btnBack_Click", null, EventArgs.Empty));
                Assert.Equal(server.Address + "a", Address(browser));
                browser.Loads(() => browser.Call("btnForward_Click", null, EventArgs.Empty));
                Assert.Equal(server.Address + "b", Address(browser));
            }
        }

        [Fact]
        public void ReloadShowsThePageAnew()
        {
            using (var server = Serve("a"))
            using (var browser = new Browser())
            {
                browser.Type(server.Address + "a");
                // The server's page changes after the first load, so the new title "a again" shows
                // the reload fetched it anew rather than keeping the shown page.
                server.Pages["/a"] = "<title>a again</title>";
                browser.Loads(() => browser.Call("StopRefreshButton_Click", null, EventArgs.Empty));
                Assert.Equal("a again - Element Browser", browser.Form.Text);
                Assert.Equal("Reload", browser.Get<ButtonX>("StopRefreshButton").Tooltip);
            }
        }

        [Fact]
        public void HomeLoadsTheStoredHomePage()
        {
            using (var server = Serve("home"))
            using (var browser = new Browser())
            {
                // The home preference file points at the test server for this one load and is
                // restored before any assertion, so a failing assertion cannot leave it changed
                // for other tests.
                string pref = "VirtualStore/Pref/Homepage.pref", saved = File.ReadAllText(pref);
                File.WriteAllText(pref, server.Address + "home");
                browser.Loads(() => browser.Call("buttonX23_Click", null, EventArgs.Empty));
                File.WriteAllText(pref, saved);
                Assert.Equal("home - Element Browser", browser.Form.Text);
            }
        }

        [Fact]
        public void SearchAsksTheChosenEngine()
        {
            using (var browser = new Browser(s => s.MySearchEngine = "example"))
            {
                string asked = null;
                Tab1(browser).Navigating += (s, e) => { asked = e.Url.ToString(); e.Cancel = true; };
                browser.Get<TextBox>("AddressBar").Text = "kittens";
                browser.Call("SearchWeb_Click", null, EventArgs.Empty);
                Assert.Equal("http://www.example.com/search?q=kittens", asked);
            }
        }

        [Fact]
        public void OpenFileLoadsThePickedFile()
        {
            // in a folder of its own: Mono's file dialog can hang on Open while it makes thumbnails of images beside the file
            string file = Path.Combine(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "browsing-open")).FullName, "browsing-open.html");
            File.WriteAllText(file, "<title>opened</title>");
            using (var browser = new Browser())
            {
                // The dialog starts with the file already named, so pressing Open is all the later
                // click needs.
                browser.Get<OpenFileDialog>("openFileDialog").FileName = file;
                browser.Call("buttonItem31_Click", null, EventArgs.Empty); // the harness cancels the dialog: nothing changes
                // The cancelled first call leaves the tab where it was, on about:blank.
                Assert.Equal("about:blank", Address(browser));
                // The harness's private closer timer is reached by reflection and paused while
                // this test answers the dialog itself, then started again afterwards.
                var closer = (Timer)typeof(Browser).GetField("closer", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(browser);
                closer.Stop();
                // Declared before it is assigned so the lambda can call itself: it yields a
                // control followed by all its descendants, which reaches buttons nested inside the
                // dialog's panels.
                Func<Control, System.Collections.Generic.IEnumerable<Control>> inside = null;
                inside = c => c.Controls.Cast<Control>().SelectMany(inside).Prepend(c);
                using (var open = new Timer { Interval = 10, Enabled = true }) // the user presses Open
                {
                    // Every 10 ms the timer searches modal forms for a button whose text, with '&'
                    // mnemonic markers removed, is "Open", and clicks it.
                    open.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.Modal).SelectMany(inside).OfType<Button>()
                        .Where(b => b.Text.Replace("&", "") == "Open").ToList().ForEach(b => b.PerformClick());
                    browser.Loads(() => browser.Call("buttonItem31_Click", null, EventArgs.Empty));
                }
                closer.Start();
                Assert.Equal("opened - Element Browser", browser.Form.Text);
                Assert.Single(browser.Dialogs);
            }
            File.Delete(file);
        }

        [Fact]
        public void CopyPutsTheSelectionOnTheClipboard()
        {
            using (var server = Serve("a"))
            using (var browser = new Browser())
            {
                browser.Type(server.Address + "a");
                // The tab's browser control must hold exactly one TextBox, since Single throws
                // otherwise; selecting all of it selects the page text for the copy handler.
                Tab1(browser).Controls.OfType<TextBox>().Single().SelectAll();
                browser.Call("buttonItem35_Click", null, EventArgs.Empty);
                Assert.Equal("Text of a", Clipboard.GetText());
            }
        }

        /// <summary>
        /// Both the bare scheme and about:version open the same version page, shown as an
        /// AboutVersion control inside browserArea.
        /// </summary>
        [Theory]
        [InlineData("about:")]
        [InlineData("about:version")]
        public void AboutShowsTheVersionPageUntilAnotherAddress(string address)
        {
            using (var server = Serve("a"))
            using (var browser = new Browser())
            {
                browser.Type(address);
                var page = browser.Get<Panel>("browserArea").Controls.OfType<ElementBrowserSpecialPages.AboutVersion>().Single();
                // Each label is compared with its source: the assembly version, the
                // BetaBuildNumber and BetaMilestone settings, and the tab's user agent.
                Assert.Equal(typeof(MainForm).Assembly.GetName().Version.ToString(), page.lblVersion.Text);
                Assert.Equal(Settings.Default.BetaBuildNumber, page.lblBuild.Text);
                Assert.Equal(Settings.Default.BetaMilestone, page.lblMilestone.Text);
                Assert.Equal(Tab1(browser).UserAgent, page.UserAgent.Text);
                browser.Type(server.Address + "a");
                // Loading an ordinary address afterwards must remove the page from browserArea's
                // controls, not merely hide it.
                Assert.Empty(browser.Get<Panel>("browserArea").Controls.OfType<ElementBrowserSpecialPages.AboutVersion>());
            }
        }

        [Fact]
        public void TheHubShowsRecentSitesAndOpensOne()
        {
            using (var server = Serve("a"))
            using (var browser = new Browser(s => s.HistoryItem1 = server.Address + "a"))
            {
                var hub = browser.Get<Hub>("hub");
                browser.Call("toolStripMenuItem2_Click_1", null, EventArgs.Empty); // the hub opened twice, once from the menu
                browser.Type("ui://hub");
                Assert.True(hub.Visible);
                Assert.Equal(server.Address + "a", hub.site1Preview.Text);
                // Counting navigations shows that a preview click loads its page once, even though
                // the hub was opened twice.
                int loads = 0;
                Tab1(browser).Navigating += (s, e) => loads++;
                browser.Loads(() => hub.site1Preview.PerformClick());
                Assert.Equal(1, loads);
                Assert.False(hub.Visible);
                Assert.Equal("a - Element Browser", browser.Form.Text);
            }
        }

        [Fact]
        public void AFailedLoadShowsTheErrorAddress()
        {
            using (var browser = new Browser())
            {
                browser.Type("http://127.0.0.1:1/");
                Assert.Equal("ui://error", Address(browser));
            }
        }

        [Fact]
        public void TheDropDownListsTheHistoryAndLoadsAPick()
        {
            using (var server = Serve("a", "b"))
            using (var browser = new Browser(s => s.HistoryItem1 = server.Address + "a"))
            {
                var dropDown = browser.Get<UrlSuggestions>("urlSuggestions");
                var list = dropDown.Controls.OfType<ListBox>().Single();
                browser.Type(server.Address + "b");
                // The drop-down is hidden and UIFixer_Tick is run once by hand, so the height
                // checked is the one that handler sets.
                dropDown.Hide();
                browser.Call("UIFixer_Tick", null, EventArgs.Empty);
                Assert.Equal(147, dropDown.Height);
                browser.Call("Shelf2_Click", null, EventArgs.Empty); // on tab 2, with the hub open, "a" typed and the first entry picked
                browser.Call("toolStripMenuItem2_Click_1", null, EventArgs.Empty);
                var asked = new System.Collections.Generic.List<string>();
                browser.Get<WebKitBrowser>("Tab2Browser").Navigating += (s, e) => asked.Add(e.Url.ToString());
                browser.Get<TextBox>("AddressBar").Text = "a";
                // Expected order: the seeded HistoryItem1, then about:blank, then the address
                // typed on tab 1.
                Assert.Equal(new[] { server.Address + "a", "about:blank", server.Address + "b" }, list.Items.Cast<string>());
                list.SelectedIndex = 0;
                // Visibility is checked inside the action, right after the click and before the
                // page's results are asserted.
                browser.Loads(() => { Click(list); Assert.False(dropDown.Visible); });
                Assert.Empty(asked); // the first visible browser only
                Assert.Equal("a - Element Browser", browser.Form.Text);
            }
        }

        [Fact]
        public void TheDropDownShowsWhileTypingAndHidesAfterALoad()
        {
            using (var server = Serve("a"))
            using (var browser = new Browser(s => s.DockItem1 = server.Address + "a"))
            {
                var dropDown = browser.Get<UrlSuggestions>("urlSuggestions");
                browser.Get<TextBox>("AddressBar").Text = "a";
                Assert.True(dropDown.Visible);
                browser.Loads(() => browser.Get<Button>("bubbleButton1").PerformClick());
                Assert.Equal(server.Address + "a", Address(browser));
                Assert.False(dropDown.Visible);
            }
        }

        [Fact]
        public void PickingTheSameAddressAgainLoadsItAgain()
        {
            using (var server = Serve("a", "b"))
            using (var browser = new Browser(s => s.HistoryItem1 = server.Address + "a"))
            {
                var dropDown = browser.Get<UrlSuggestions>("urlSuggestions");
                var list = dropDown.Controls.OfType<ListBox>().Single();
                // The same entry is picked twice, each time after another page has loaded, and
                // each pick must bring page a back.
                for (int i = 0; i < 2; i++)
                {
                    browser.Type(server.Address + "b");
                    dropDown.Show();
                    list.SelectedIndex = 0;
                    Click(list);
                    // Pump is given the expected title as its condition, since this click is not
                    // wrapped in Loads.
                    Browser.Pump(5000, () => browser.Form.Text == "a - Element Browser");
                    Assert.Equal("a - Element Browser", browser.Form.Text);
                }
            }
        }

        [Fact]
        public void CompatibilityViewTurnsOnAndOff()
        {
            using (var browser = new Browser())
            {
                // The menu handler toggles: the first call shows CompatibilityBrowser and the
                // second hides it.
                foreach (bool on in new[] { true, false })
                {
                    browser.Call("webpageCompatiblityModeToolStripMenuItem_Click", null, EventArgs.Empty);
                    Assert.Equal(on, browser.Get<WebBrowser>("CompatibilityBrowser").Visible);
                }
                // Each toggle shows one dialog, two in all.
                Assert.Equal(2, browser.Dialogs.Count);
            }
        }

        [Fact]
        public void TheZoomPanelZoomsAndCloses()
        {
            using (var browser = new Browser())
            {
                Panel strip = browser.Get<Panel>("zoomPanel"), zoom = browser.Get<Panel>("zoomBrowserPanel");
                var zoomBrowser = browser.Get<WebBrowser>("zoomBrowser");
                Assert.True(strip.Visible && zoom.Visible && !zoomBrowser.Visible);
                // The zoom strip and its panel start visible and must not overlap the first tab's
                // browser.
                Assert.False(Tab1(browser).Bounds.IntersectsWith(strip.Bounds) || Tab1(browser).Bounds.IntersectsWith(zoom.Bounds));
                browser.Get<TextBox>("zoomPercentBox").Text = "150";
                // A whole-number percentage hides the strip and shows the zoom browser; the second
                // link then closes the zoom panel, with no dialog either way.
                browser.Call("linkLabel12_LinkClicked", null, null);
                Assert.False(browser.Get<Panel>("zoomPanel").Visible);
                Assert.True(zoomBrowser.Visible);
                browser.Call("linkLabel3_LinkClicked_1", null, null);
                Assert.False(zoom.Visible);
                Assert.Empty(browser.Dialogs);
                browser.Get<TextBox>("zoomPercentBox").Text = "1.5"; // not a whole number: only the message
                browser.Call("linkLabel12_LinkClicked", null, null);
                Assert.Single(browser.Dialogs);
            }
        }

        [Fact]
        public void HistoryFillsTheFirstEmptySlotOnly()
        {
            using (var server = Serve("a"))
            using (var browser = new Browser(s => { for (int i = 1; i <= 15; i++) s["HistoryItem" + i] = i == 3 ? "" : "old"; }))
            {
                // Start-up fills the empty slot with about:blank, so when a loads no slot is free
                // and its address is stored in none of the fifteen.
                Assert.Equal("about:blank", Settings.Default.HistoryItem3);
                browser.Type(server.Address + "a");
                Assert.DoesNotContain(server.Address + "a", Enumerable.Range(1, 15).Select(i => Settings.Default["HistoryItem" + i]));
            }
        }

        [Fact]
        public void TheDropDownHeightWithNoneOrAllHistory()
        {
            using (var browser = new Browser())
            {
                var dropDown = browser.Get<UrlSuggestions>("urlSuggestions");
                dropDown.Hide();
                // With the first eight history slots all empty or all filled, the drop-down gets
                // the same height after a tick.
                foreach (string value in new[] { "", "old" })
                {
                    for (int i = 1; i <= 8; i++) Settings.Default["HistoryItem" + i] = value;
                    browser.Call("UIFixer_Tick", null, EventArgs.Empty);
                    Assert.Equal(40, dropDown.Height);
                }
            }
        }

        /// <summary>
        /// Rows: the page path, the expected security label, and whether the phishing warning
        /// shows. A path named "https" still reads Unsecure, and a query holding another site's
        /// address raises the warning.
        /// </summary>
        [Theory]
        [InlineData("https", "Unsecure", false)]
        [InlineData("a?http://www.register.com", "Unsecure", true)]
        public void TheAddressDecidesSecurityAndPhishing(string page, string label, bool phishing)
        {
            using (var server = Serve("https", "a"))
            using (var browser = new Browser())
            {
                browser.Type(server.Address + page);
                Assert.Equal(label, browser.Get<Label>("securityLabel").Text);
                Assert.Equal(phishing, browser.Get<Label>("phishingWarning").Visible);
            }
        }

        /// <summary>
        /// A named host yields its middle label, "example"; a bare IP address yields the error text
        /// instead.
        /// </summary>
        [Theory]
        [InlineData("http://www.example.com/page", "example")]
        [InlineData("http://127.0.0.1/", "Invalid URL format")]
        public void ExtractDomainOfValidAddressesOnly(string url, string domain)
        {
            Assert.Equal(domain, MainForm.ExtractDomain(url));
        }
    }
}
