/*
 * Exercises the nine fixed tabs: opening them by button, shelf pane and link, switching by shelf
 * and by the overview panel, live thumbnails from a background worker, classic tabs and the close
 * links. Each tab is a set of controls numbered 1 to 9, such as TabNBrowser, ShelfN, TabNButton
 * and TabNIndicator, so state is read by control name and from the LastSpawnedTab and TabNOpen
 * settings. Tests open tabs with NewTabs, load pages from a PageServer with Type, and call form
 * handlers by name.
 */
using System;
using System.ComponentModel;
using System.Drawing;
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
    public class TabTests
    {
        // Raises a control's Click as a user's click does, through the handlers the form wired to it.
        static void Click(Control c) => typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { EventArgs.Empty });

        /// <summary>
        /// Each click is wrapped in Loads because every new tab starts by loading the home page;
        /// NewTabs(b, 2) takes a fresh browser from tab 1 to tabs 1 to 3.
        /// </summary>
        static void NewTabs(Browser b, int count)
        {
            for (int i = 0; i < count; i++) b.Loads(() => b.Get<ButtonX>("newTabButton").PerformClick());
        }

        // The tabs whose control named by the pattern shows, as digits: "13" is tabs 1 and 3.
        static string Showing(Browser b, string name = "Tab{0}Browser") =>
            string.Concat(Enumerable.Range(1, 9).Where(i => b.Get<Control>(string.Format(name, i)).Visible));

        [Fact]
        public void NewTabOpensTheNextTabOnTheHomePageFromTheButtonTheShelfPaneAndTheLink()
        {
            using (var b = new Browser())
            {
                NewTabs(b, 2);
                // A double-click on the shelf pane opens a tab too, the fourth, whose browser then
                // shows alone while shelves 1 to 4 all show.
                b.Loads(() => b.Call("pnlShelfs_MouseDoubleClick", b.Get<Panel>("shelfPane"), EventArgs.Empty));
                Assert.Equal("4", Showing(b));
                Assert.Equal("1234", Showing(b, "Shelf{0}"));
                Assert.True(b.Get<Label>("Tab4Button").Visible && b.Get<PictureBox>("Tab4Indicator").Visible);
                Assert.Equal(File.ReadAllText("VirtualStore/Pref/Homepage.pref"), b.Get<WebKitBrowser>("Tab4Browser").Url.ToString().TrimEnd('/'));
                Assert.Equal("4", Settings.Default.LastSpawnedTab);
                Assert.True(Settings.Default.Tab2Open && Settings.Default.Tab3Open && Settings.Default.Tab4Open);
                // The new-tab link lands on tab 2 and sets LastSpawnedTab to "2", though tabs 2 to
                // 4 are already open.
                b.Call("newtab_LinkClicked", null, null);
                Assert.Equal("2", Showing(b));
                Assert.Equal("2", Settings.Default.LastSpawnedTab);
            }
        }

        [Fact]
        public void AClickOnAShelfShowsThatTabAloneWithTheTitlesAndThumbnailsOfTheOthers()
        {
            using (var server = new PageServer())
            using (var b = new Browser())
            {
                server.Pages["/a"] = "<title>A</title>";
                server.Pages["/b"] = "<title>B</title>";
                // Eight new tabs fill all nine; tab 9 is then the visible one, so page A loads
                // there.
                NewTabs(b, 8);
                b.Type(server.Address + "a");
                for (int i = 1; i <= 9; i++)
                {
                    Click(b.Get<Panel>("Shelf" + i));
                    Assert.Equal(i.ToString(), Showing(b));
                }
                // Back on tab 1, loading B must retitle shelf 1 while tab 9 keeps A, and must
                // replace tab 9's thumbnail with a new image object.
                Click(b.Get<Panel>("Shelf1"));
                Image thumbnail = b.Get<PictureBox>("Tab9Indicator").Image;
                b.Type(server.Address + "b");
                Assert.Equal("B", b.Get<Label>("Tab1Button").Text);
                Assert.Equal("A", b.Get<Label>("Tab9Button").Text);
                Assert.NotSame(thumbnail, b.Get<PictureBox>("Tab9Indicator").Image);
            }
        }

        [Fact]
        public void APageLoadedInTab2ShowsItsAddressAndTitleOnTab2()
        {
            using (var server = new PageServer())
            using (var b = new Browser())
            {
                server.Pages["/a"] = "<title>A</title>";
                NewTabs(b, 1);
                b.Type(server.Address + "./a"); // the browser's address for it drops "./"
                Assert.Equal("A", b.Get<Label>("Tab2Button").Text);
                Assert.Equal(server.Address + "a", b.Get<TextBox>("AddressBar").Text);
            }
        }

        [Fact]
        public void AClickOnAShelfsTitleThumbnailOrLinkRowShowsItsTab()
        {
            using (var b = new Browser())
            {
                NewTabs(b, 1);
                // Shelf1 is clicked first each time, so every part (title, thumbnail or link row)
                // must show tab 2 on its own.
                foreach (string part in new[] { "Tab2Button", "Tab2Indicator", "Tab2Container" })
                {
                    Click(b.Get<Panel>("Shelf1"));
                    Click(b.Get<Control>(part));
                    Assert.Equal("2", Showing(b));
                }
            }
        }

        [Fact]
        public void EveryShelfLinkLiesWithinItsShelf()
        {
            using (var b = new Browser())
            {
                NewTabs(b, 3);
                for (int i = 1; i <= 4; i++)
                {
                    var shelf = b.Get<Panel>("Shelf" + i);
                    var row = shelf.Controls.OfType<FlowLayoutPanel>().Single();
                    // The link row must fit inside its shelf, and each link inside the row; a
                    // failing link is named by its text.
                    Assert.True(shelf.ClientRectangle.Contains(row.Bounds));
                    Assert.All(row.Controls.OfType<LinkLabel>(), link => Assert.True(row.ClientRectangle.Contains(link.Bounds), link.Text));
                }
            }
        }

        [Fact]
        public void TheOverviewShowsATileForEachOpenTabAndATileClickShowsThatTab()
        {
            using (var server = new PageServer())
            using (var b = new Browser())
            {
                server.Pages["/a"] = "<title>A</title>";
                NewTabs(b, 8);
                b.Type(server.Address + "a");
                // The overview is reopened before each tile click: all nine previews show, tab 9's
                // tile carries title A and an image, and clicking tile i hides the panel and shows
                // tab i.
                for (int i = 1; i <= 9; i++)
                {
                    b.Call("ExposeLabel_LinkClicked", null, null);
                    Assert.True(b.Get<Panel>("ExposePanel").Visible);
                    Assert.Equal("123456789", Showing(b, "Tab{0}ExposePreview"));
                    Assert.Equal("A", b.Get<Label>("Tab9ExposeTitle").Text);
                    Assert.NotNull(b.Get<PictureBox>("Tab9ExposePreview").Image);
                    Click(b.Get<PictureBox>("Tab" + i + "ExposePreview"));
                    Assert.False(b.Get<Panel>("ExposePanel").Visible);
                    Assert.Equal(i.ToString(), Showing(b));
                }
                // Closing tab 3 also drops the tabs after it, so only tiles 1 and 2 remain.
                b.Call("Tab3Close_LinkClicked", null, null);
                b.Call("ExposeLabel_LinkClicked", null, null);
                Assert.Equal("12", Showing(b, "Tab{0}ExposePreview"));
            }
        }

        [Fact]
        public void LiveThumbnailsFollowEachTabWhileLiveTabsIsOn()
        {
            using (var server = new PageServer())
            using (var b = new Browser(s => s.LiveTabs = true))
            {
                server.Pages["/a"] = "<title>A</title>";
                NewTabs(b, 1);
                b.Type(server.Address + "a");
                // The title on tab 2's shelf is waited for, since live passes update it.
                Browser.Pump(5000, () => b.Get<Label>("Tab2Button").Text == "A");
                Assert.Equal("A", b.Get<Label>("Tab2Button").Text);
                // the worker's passes set the shelves on the UI thread, the only one that may touch them
                System.Threading.Thread setBy = null;
                // A different text is written first so that the worker's next pass changes it
                // again and raises TextChanged, which records the thread that made the change.
                b.Get<Label>("Tab1Button").Text = "not yet";
                b.Get<Label>("Tab1Button").TextChanged += (s, e) => setBy = System.Threading.Thread.CurrentThread;
                Browser.Pump(5000, () => setBy != null);
                Assert.Same(System.Threading.Thread.CurrentThread, setBy);
                // Clearing LiveTabs must let the worker finish; the test waits until it is no
                // longer busy before the browser is disposed.
                Settings.Default.LiveTabs = false;
                Browser.Pump(5000, () => !b.Get<BackgroundWorker>("liveThumbnailsWorker").IsBusy);
                Assert.Empty(b.Dialogs);
            }
        }

        [Fact]
        public void EachLiveThumbnailsPassFreesTheThumbnailsItReplaces()
        {
            using (var b = new Browser())
            {
                var process = System.Diagnostics.Process.GetCurrentProcess();
                // The handler is called directly on the test thread; one pass before the baseline
                // is taken keeps first-use allocations out of the difference.
                b.Call("LiveThumbnailsWorker_DoWork", null, null);
                process.Refresh();
                long before = process.WorkingSet64;
                for (int i = 0; i < 20; i++) b.Call("LiveThumbnailsWorker_DoWork", null, null);
                process.Refresh();
                // nine full-size thumbnails a pass: 20 passes without freeing would keep hundreds of MB
                Assert.InRange(process.WorkingSet64 - before, long.MinValue, 100L << 20);
            }
        }

        [Fact]
        public void ClassicTabsReplaceTheShelvesAndFollowTheSelectedTab()
        {
            using (var server = new PageServer())
            using (var b = new Browser())
            {
                server.Pages["/a"] = "<title>A</title>";
                server.Pages["/b"] = "<title>B</title>";
                // Turning classic tabs on shows the TabControl, checks its box, stores the setting
                // and disposes the shelf pane rather than hiding it.
                b.Get<CheckBoxItem>("classicTabsCheckBox").PerformClick();
                var tabs = b.Get<TabControl>("classicTabs");
                Assert.True(tabs.Visible && b.Get<CheckBoxItem>("classicTabsCheckBox").Checked && Settings.Default.ClassicTabs);
                Assert.True(b.Get<Panel>("shelfPane").IsDisposed);
                b.Type(server.Address + "a");
                b.Get<ButtonX>("newTabButton").PerformClick();
                // The new tab is opened without Loads; a short Pump lets it appear as a second
                // TabPage.
                Browser.Pump(300);
                Assert.Equal(2, tabs.TabPages.Count);
                tabs.SelectedIndex = 1;
                b.Type(server.Address + "b");
                Assert.Equal("B - Element Browser", b.Form.Text);
                Assert.Equal(server.Address + "b", b.Get<TextBox>("AddressBar").Text);
                // Selecting the first page again must bring back its title and address, and its
                // TabPage carries the page title A.
                tabs.SelectedIndex = 0;
                Assert.Equal("A - Element Browser", b.Form.Text);
                Assert.Equal(server.Address + "a", b.Get<TextBox>("AddressBar").Text);
                Assert.Equal("A", tabs.TabPages[0].Text);
                Assert.Empty(b.Dialogs);
            }
            // A browser started with ClassicTabs already set shows the tabs from the start.
            using (var b = new Browser(s => s.ClassicTabs = true))
            {
                Assert.True(b.Get<TabControl>("classicTabs").Visible);
            }
        }

        [Fact]
        public void TheShelfPaneHidesAndShowsAndTheWindowRestoresThroughTheirTimers()
        {
            using (var b = new Browser())
            {
                var pane = b.Get<Panel>("shelfPane");
                // Each hide or show runs on a timer, so each state is waited for: the link hides
                // the pane, the Shelves checkbox shows it, and the menu item hides it again.
                b.Call("linkLabel2_LinkClicked", null, null);
                Browser.Pump(1000, () => !pane.Visible);
                Assert.False(pane.Visible);
                b.Get<CheckBoxItem>("shelvesCheckBox").PerformClick();
                Browser.Pump(1000, () => pane.Visible);
                Assert.True(pane.Visible);
                b.Call("closeShelfPaneToolStripMenuItem_Click", null, EventArgs.Empty);
                Browser.Pump(1000, () => !pane.Visible);
                Assert.False(pane.Visible);
                // Under Xvfb with no window manager the window stays Normal, so the restore is seen through its timer.
                b.Call("restoreWindowToolStripMenuItem_Click", null, EventArgs.Empty);
                var restore = b.Get<Timer>("restoreTimer");
                Assert.True(restore.Enabled);
                Browser.Pump(1000, () => !restore.Enabled);
                Assert.False(restore.Enabled);
                Assert.Equal(FormWindowState.Normal, b.Form.WindowState);
            }
        }

        /// <summary>
        /// Rows: LastSpawnedTab before the second click, the tab then shown, and the setting
        /// afterwards. From "2", "5" or "8" the next tab opens and is recorded; from "1", tab 2
        /// shows and the setting stays "1".
        /// </summary>
        [Theory]
        [InlineData("2", "3", "3")]
        [InlineData("5", "6", "6")]
        [InlineData("8", "9", "9")]
        [InlineData("1", "2", "1")]
        public void TheNewTabButtonOpensTheTabAfterTheLastSpawnedOneUpToNine(string last, string shown, string lastAfter)
        {
            using (var b = new Browser())
            {
                NewTabs(b, 1);
                Settings.Default.LastSpawnedTab = last;
                NewTabs(b, 1);
                Assert.Equal(shown, Showing(b));
                Assert.Equal(lastAfter, Settings.Default.LastSpawnedTab);
            }
        }

        [Fact]
        public void ReloadTabReloadsTheVisibleTab()
        {
            using (var server = new PageServer())
            using (var b = new Browser())
            {
                server.Pages["/a"] = "<title>A</title>";
                NewTabs(b, 2);
                b.Type(server.Address + "a");
                server.Pages["/a"] = "<title>A again</title>";
                b.Loads(() => b.Call("reloadTabToolStripMenuItem_Click", null, EventArgs.Empty));
                // With tabs 1 to 3 open, tab 3 is the visible one, so its title shows that the
                // reload fetched the changed page.
                Assert.Equal("A again", b.Get<WebKitBrowser>("Tab3Browser").DocumentTitle);
            }
        }

        [Fact]
        public void WithNineTabsTheNewTabButtonAsksToSwitchToClassicTabs()
        {
            using (var b = new Browser())
            {
                NewTabs(b, 1);
                // With tab 9 as the last spawned there is no tab after it; the button then only
                // asks, and tab 2 stays shown with classic tabs off.
                Settings.Default.LastSpawnedTab = "9";
                NewTabs(b, 1);
                Assert.Single(b.Dialogs); // the question; the harness's close answers No
                Assert.Equal("2", Showing(b));
                Assert.False(Settings.Default.ClassicTabs);
            }
        }

        /// <summary>
        /// Rows: the close link, the shelves and tab browsers left showing, LastSpawnedTab
        /// afterwards, and the TabNOpen setting cleared. Four new tabs give tabs 1 to 5 with
        /// LastSpawnedTab "5"; Tab3Close then leaves shelves 1 and 2, shows tab 2, sets "2" and
        /// clears Tab3Open only. CloseTab3FromTab4 leaves shelves 1 and 2 but no browser showing,
        /// and Tab1Close leaves tab 1 alone and changes no setting.
        /// </summary>
        [Theory]
        [InlineData("Tab1Close_LinkClicked", "1", "1", "5", null)]
        [InlineData("Tab2Close_LinkClicked", "1", "1", "5", "Tab2Open")]
        [InlineData("Tab3Close_LinkClicked", "12", "2", "2", "Tab3Open")]
        [InlineData("Tab2CloseFromTab3_LinkClicked", "12", "2", "5", null)]
        [InlineData("CloseTab3FromTab4_LinkClicked", "12", "", "5", null)]
        [InlineData("Tab4Close_LinkClicked", "123", "", "3", "Tab4Open")]
        public void ACloseLinkHidesItsTabAndTheTabsAfterIt(string link, string shelves, string browser, string last, string closed)
        {
            using (var b = new Browser())
            {
                NewTabs(b, 4);
                b.Call(link, null, null);
                Assert.Equal(shelves, Showing(b, "Shelf{0}"));
                Assert.Equal(browser, Showing(b));
                Assert.Equal(last, Settings.Default.LastSpawnedTab);
                // Every flag must stay true except the one named in the row; a row with null keeps
                // all three true.
                foreach (string open in new[] { "Tab2Open", "Tab3Open", "Tab4Open" }) Assert.Equal(open != closed, (bool)Settings.Default[open]);
            }
        }
    }
}
