/*
 * Drives the browser's sidebar bookmarks and web-app dock through a test Browser harness and a
 * local PageServer that serves two titled pages, /a and /b. Bookmarks are written straight into
 * the Favorites folder of the user's home, which the constructor and Dispose delete, so every test
 * starts and ends with none. Form handlers run by name through Browser.Call, and tree clicks go
 * through TreeView's protected OnNodeMouseClick by reflection. Dock slots and flags are checked on
 * the shared Settings.Default, sometimes after Reload to show what was saved.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ElementBrowser.Properties;
using WebKit;
using Xunit;

namespace ElementBrowser.Tests
{
    /// <summary>Bookmarks (kept in the Favorites folder of the user's home, emptied before and after each test) and the web-app dock.</summary>
    public class BookmarksDockTests : IDisposable
    {
        readonly string home = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own server, which
        /// Dispose stops.
        /// </summary>
        readonly PageServer server = new PageServer();

        public BookmarksDockTests()
        {
            // Deleting here as well clears bookmarks left by an earlier run that never reached
            // Dispose.
            EmptyFavorites();
            server.Pages["/a"] = "<html><title>A</title>a</html>";
            server.Pages["/b"] = "<html><title>B</title>b</html>";
        }

        public void Dispose()
        {
            EmptyFavorites();
            server.Dispose();
        }

        void EmptyFavorites()
        {
            // Directory.Delete throws on a missing folder, hence the check; the recursive flag
            // removes subfolders and shortcuts with it.
            if (Directory.Exists(Path.Combine(home, "Favorites")))
                Directory.Delete(Path.Combine(home, "Favorites"), true);
        }

        string Favorite(string name) => Path.Combine(home, "Favorites", name + ".url");

        /// <summary>
        /// Writes a shortcut in the form the tree reads back, taking the text after URL=, so
        /// Bookmark("A", "a") stores server.Address + "a"; CreateDirectory makes the folder first
        /// if it is missing.
        /// </summary>
        void Bookmark(string name, string page) =>
            File.WriteAllText(Directory.CreateDirectory(Path.Combine(home, "Favorites")).FullName + "/" + name + ".url", "[InternetShortcut]\r\nURL=" + server.Address + page + "\r\n");

        /// <summary>
        /// Only top-level labels, sorted, so the assertions do not depend on the order in which the
        /// tree listed the files.
        /// </summary>
        static string[] Names(TreeView tree) => tree.Nodes.Cast<TreeNode>().Select(n => n.Text).OrderBy(t => t).ToArray();

        /// <summary>
        /// The assert after the pump fails with the title actually shown if the expected one never
        /// appeared.
        /// </summary>
        static void Loads(WebKitBrowser browser, string title)
        {
            Browser.Pump(5000, () => browser.DocumentTitle == title);
            Assert.Equal(title, browser.DocumentTitle);
        }

        /// <summary>
        /// Runs a form handler by name with a null sender and empty arguments, as a menu click
        /// would, without opening the menu.
        /// </summary>
        static void Click(Browser browser, string handler) => browser.Call(handler, null, EventArgs.Empty);

        // A mouse click on the tree's first bookmark.
        static void ClickFirst(TreeView tree) => typeof(TreeView).GetMethod("OnNodeMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
            .Invoke(tree, new object[] { new TreeNodeMouseClickEventArgs(tree.Nodes[0], MouseButtons.Left, 1, 0, 0) });

        /// <summary>
        /// Showing the panel lets the tree's OnCreateControl load the Favorites folder, so a
        /// bookmark written after this point appears only after a reload.
        /// </summary>
        static TreeView ShownTree(Browser browser)
        {
            browser.Get<Button>("bookmarksButton").PerformClick();
            return browser.Get<TreeView>("bookmarksTree");
        }

        [Fact]
        public void BookmarksButtonAndMenusShowAndHideThePanelOnTheirTab()
        {
            using (var browser = new Browser())
            {
                var panel = browser.Get<Panel>("bookmarksPanel");
                var tabs = browser.Get<TabControl>("sidebarTabs");
                browser.Get<Button>("bookmarksButton").PerformClick();
                Assert.True(panel.Visible);
                Assert.Same(browser.Get<TabPage>("bookmarksTab"), tabs.SelectedTab);
                // The same handler toggles: the first call hides the panel, and the second shows
                // it again, this time on the history tab.
                Click(browser, "toolStripMenuItem5_Click");
                Assert.False(panel.Visible);
                Click(browser, "toolStripMenuItem5_Click");
                Assert.True(panel.Visible);
                Assert.Same(browser.Get<TabPage>("historyTab"), tabs.SelectedTab);
                Click(browser, "toolStripButton1_Click");
                Assert.False(panel.Visible);
                Assert.Empty(browser.Dialogs);
            }
        }

        [Fact]
        public void AddCurrentPageAndBookmarkThisTabStoreThePageAndReloadTheTree()
        {
            using (var browser = new Browser())
            {
                var tree = ShownTree(browser);
                browser.Type(server.Address + "a");
                Loads(browser.Get<WebKitBrowser>("Tab1Browser"), "A");
                Click(browser, "addCurrentPageToBookmarksToolStripMenuItem_Click");
                // Blank is expected beside A, so after this click the Favorites folder holds a
                // Blank shortcut even though the constructor emptied it.
                Assert.Equal(new[] { "A", "Blank" }, Names(tree));
                browser.Type(server.Address + "b");
                Loads(browser.Get<WebKitBrowser>("Tab1Browser"), "B");
                Click(browser, "bookmarkThisTabToolStripMenuItem_Click");
                Assert.Equal(new[] { "A", "B", "Blank" }, Names(tree));
                Assert.Contains("URL=" + server.Address + "b", File.ReadAllText(Favorite("B")));
                // without the local bookmark folder the failure is reported, not thrown out of the click
                Directory.Move("VirtualStore/Bookmarks", "VirtualStore/Bookmarks.away");
                // The finally block moves the folder back even if the click throws, so later tests
                // still find it; both paths are relative to the working directory.
                try { Click(browser, "bookmarkThisTabToolStripMenuItem_Click"); }
                finally { Directory.Move("VirtualStore/Bookmarks.away", "VirtualStore/Bookmarks"); }
                // Exactly one dialog, ErrorReport, may have opened during the whole test.
                Assert.Equal(new[] { "ErrorReport" }, browser.Dialogs);
            }
        }

        [Fact]
        public void RenameDeleteAndReloadWorkOnTheSelectedBookmark()
        {
            Bookmark("A", "a");
            using (var browser = new Browser())
            {
                var tree = ShownTree(browser);
                Bookmark("B", "b");
                Click(browser, "reloadBookmarksToolStripMenuItem_Click");
                Assert.Equal(new[] { "A", "B" }, Names(tree));
                tree.SelectedNode = tree.Nodes.Cast<TreeNode>().Single(n => n.Text == "A");
                Click(browser, "renameSelectedBookmarkToolStripMenuItem_Click");
                // The test finds the edit box among the tree's child controls; ending the edit
                // without cancelling makes the tree move A.url to C.url.
                tree.Controls.OfType<TextBox>().Single().Text = "C";
                tree.SelectedNode.EndEdit(false);
                Assert.True(File.Exists(Favorite("C")));
                // This handler deletes the selected bookmark, now C; A is also gone because the
                // rename moved its file rather than copying it.
                Click(browser, "toolStripMenuItem7_Click");
                Assert.False(File.Exists(Favorite("C")));
                Assert.False(File.Exists(Favorite("A")));
                Assert.Equal(new[] { "B" }, Names(tree));
            }
        }

        [Fact]
        public void ARenameToAnEmptyOrATakenNameIsRefused()
        {
            Bookmark("A", "a");
            Bookmark("B", "b");
            using (var browser = new Browser())
            {
                var tree = ShownTree(browser);
                tree.SelectedNode = tree.Nodes.Cast<TreeNode>().Single(n => n.Text == "A");
                // Each name is a separate rename attempt on A: an empty name and the taken name B
                // are both refused, so the label goes back and A.url stays.
                foreach (string name in new[] { "", "B" })
                {
                    Click(browser, "renameSelectedBookmarkToolStripMenuItem_Click");
                    tree.Controls.OfType<TextBox>().Single().Text = name;
                    tree.SelectedNode.EndEdit(false);
                }
                Assert.Equal(new[] { "A", "B" }, Names(tree));
                Assert.True(File.Exists(Favorite("A")));
                // Favorite("") is a file named just .url, which an accepted empty rename would
                // have created.
                Assert.False(File.Exists(Favorite("")));
            }
        }

        [Fact]
        public void AClickOnABookmarkLoadsItInTheVisibleTabAndTheLiveTab()
        {
            Bookmark("A", "a");
            using (var browser = new Browser())
            {
                var tree = ShownTree(browser);
                // After this handler the bookmark loads in Tab2Browser and not in Tab1Browser, so
                // a click goes to whichever tab is showing.
                Click(browser, "toolStripMenuItem3_Click");
                ClickFirst(tree);
                Loads(browser.Get<WebKitBrowser>("Tab2Browser"), "A");
                Assert.NotEqual("A", browser.Get<WebKitBrowser>("Tab1Browser").DocumentTitle);
                // Opens tabs 3 to 8 and waits for each to load, so tab 8, the last one opened,
                // receives the next click.
                for (int i = 3; i <= 8; i++) browser.Loads(() => browser.Get<Button>("newTabButton").PerformClick());
                ClickFirst(tree);
                Loads(browser.Get<WebKitBrowser>("Tab8Browser"), "A");
                // With LiveTabs on and the classic tab opened by menuItem3_Click, the click loads
                // in that classic tab's browser instead.
                Settings.Default.LiveTabs = true;
                Click(browser, "menuItem3_Click");
                ClickFirst(tree);
                Loads(browser.Get<WebKitBrowserTest.WebBrowserTabPage>("selectedClassicTab").browser, "A");
                Assert.Empty(browser.Dialogs);
            }
        }

        [Fact]
        public void ABookmarkLoadsWithLiveTabsOnAndNoClassicTab()
        {
            Bookmark("A", "a");
            // With LiveTabs on but no classic tab opened, the click falls back to Tab1Browser and
            // opens no dialog.
            using (var browser = new Browser(s => s.LiveTabs = true))
            {
                ClickFirst(ShownTree(browser));
                Loads(browser.Get<WebKitBrowser>("Tab1Browser"), "A");
                Assert.Empty(browser.Dialogs);
            }
        }

        [Fact]
        public void PinThisSiteShowsItsButtonAtOnceAndAfterARestart()
        {
            string address = server.Address + "a";
            using (var browser = new Browser())
            {
                browser.Type(address);
                Click(browser, "pinThisSiteToDockToolStripMenuItem_Click");
                Assert.True(browser.Get<Button>("bubbleButton1").Visible);
                Assert.Equal(address, browser.Get<DevComponents.DotNetBar.BubbleButton>("bubbleButton1").TooltipText);
            }
            // Reload drops the in-memory values and reads the config again, so a matching
            // DockItem1 shows that the browser saved it before closing.
            Settings.Default.Reload();
            string saved = Settings.Default.DockItem1;
            Assert.Equal(address, saved);
            // Only slot 1 is filled in the restarted browser, so only bubbleButton1 shows.
            using (var browser = new Browser(s => s.DockItem1 = saved))
            {
                Assert.True(browser.Get<Button>("bubbleButton1").Visible);
                Assert.False(browser.Get<Button>("bubbleButton2").Visible);
            }
        }

        [Fact]
        public void ADockButtonLoadsItsSiteAlsoWithLiveTabsOnAndNoClassicTab()
        {
            using (var browser = new Browser(s => s.DockItem1 = server.Address + "b"))
            {
                Settings.Default.LiveTabs = true;
                browser.Get<Button>("bubbleButton1").PerformClick();
                Loads(browser.Get<WebKitBrowser>("Tab1Browser"), "B");
            }
        }

        [Fact]
        public void TheDockHidesAndShowsThroughItsTimersAndStoresDockEnabled()
        {
            using (var browser = new Browser())
            {
                var dock = browser.Get<Control>("bubbleBar1");
                Assert.True(dock.Visible);
                Click(browser, "menuItem2_Click");
                // The dock hides and shows through timers, so the test pumps messages until the
                // change appears.
                Browser.Pump(1000, () => !dock.Visible);
                Assert.False(dock.Visible);
                Click(browser, "buttonItem26_Click_1");
                Browser.Pump(1000, () => dock.Visible);
                Assert.True(dock.Visible);
                // Still Yes after the dock is shown again; only the close command below stores No,
                // which the test reads back after Reload.
                Assert.Equal("Yes", Settings.Default.DockEnabled);
                Click(browser, "closeWebApplicationDockToolStripMenuItem_Click");
                Browser.Pump(1000, () => !dock.Visible);
                Assert.False(dock.Visible);
            }
            Settings.Default.Reload();
            Assert.Equal("No", Settings.Default.DockEnabled);
            using (var browser = new Browser(s => s.DockEnabled = "No"))
            {
                Assert.False(browser.Get<Control>("bubbleBar1").Visible);
            }
        }

        [Fact]
        public void CustomizeWebAppsEditsTheSlotsAndTheDockFollows()
        {
            using (var browser = new Browser())
            {
                using (var dialog = new CustomizeWebApps())
                {
                    dialog.Show();
                    // One line per slot in order: the empty first line clears slot 1 and the
                    // second line fills slot 2, which the dock shows as a hidden button 1 and a
                    // visible button 2.
                    dialog.Controls.OfType<TextBox>().Single().Lines = new[] { "", server.Address + "b" };
                    dialog.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
                }
                Click(browser, "menuItem1_Click");
                Assert.Equal(new[] { "CustomizeWebApps" }, browser.Dialogs);
                Assert.False(browser.Get<Button>("bubbleButton1").Visible);
                Assert.True(browser.Get<Button>("bubbleButton2").Visible);
                Assert.Equal(server.Address + "b", browser.Get<DevComponents.DotNetBar.BubbleButton>("bubbleButton2").TooltipText);
            }
        }

        [Fact]
        public void PinTakesTheFirstEmptySlotAndChangesNothingWhenAllTwentyAreFull()
        {
            using (var browser = new Browser(s => { s.DockItem1 = "http://one/"; s.DockItem3 = "http://three/"; }))
            {
                // Pinning uses the address bar text, so the test sets the text directly and loads
                // no page.
                browser.Get<TextBox>("AddressBar").Text = "http://two/";
                Click(browser, "pinThisSiteToDockToolStripMenuItem_Click");
                // Slots 1 and 3 were set, so the first free slot is 2; slot 4 staying empty shows
                // that one pin fills only one slot.
                Assert.Equal("http://two/", Settings.Default.DockItem2);
                Assert.Equal("", Settings.Default.DockItem4);
                for (int i = 4; i <= 20; i++)
                {
                    // Slots 1 to 3 are already set, so after this loop no slot is free.
                    Settings.Default["DockItem" + i] = "http://" + i + "/";
                }
                browser.Get<TextBox>("AddressBar").Text = "http://more/";
                Click(browser, "pinThisSiteToDockToolStripMenuItem_Click");
                // With every slot full, the pinned address is stored nowhere, and the dock still
                // shows all twenty buttons.
                Assert.DoesNotContain("http://more/", Enumerable.Range(1, 20).Select(i => (string)Settings.Default["DockItem" + i]));
                Assert.True(browser.Get<Button>("bubbleButton20").Visible);
            }
        }
    }
}
