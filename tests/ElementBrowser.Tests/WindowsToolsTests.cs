/*
 * Exercises the browser's windows, dialogs and tools through MainForm's own handlers, using a
 * Browser harness, a loopback PageServer and the Twitter server. The helpers reach members by name
 * through reflection. Field reads any instance field, Raise invokes a protected Control On method,
 * Menu calls handlers with a null sender, and Open finds the newest open form of a type. Catch
 * pauses the harness's closer timer, so a dialog of a chosen type stays open until it is answered
 * here. Several tests store settings or files under VirtualStore, then reload Settings.Default or
 * open a new window to see what a later start reads.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ElementBrowser.Properties;
using Kill_Brontok;
using LansaVo.ElementOne.BookmarkSync;
using Veldeno.Twitter.Client;
using VelreLin;
using WebKit;
using Xunit;

namespace ElementBrowser.Tests;

// The browser's windows, dialogs and tools (issue 9), each driven through MainForm's own handlers.
public class WindowsToolsTests
{
    /// <summary>
    /// Covers public and private instance members alike, because fields, handlers and dialog
    /// controls are all looked up by name.
    /// </summary>
    const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;

    static T Field<T>(object owner, string name) => (T)owner.GetType().GetField(name, Any).GetValue(owner);

    /// <summary>
    /// A null argument becomes EventArgs.Empty, which fits On methods such as OnClick and
    /// OnMouseEnter.
    /// </summary>
    static void Raise(Control control, string on, EventArgs e = null) => typeof(Control).GetMethod(on, Any).Invoke(control, new object[] { e ?? EventArgs.Empty });

    static void Menu(Browser browser, params string[] handlers) => Array.ForEach(handlers, handler => browser.Call(handler, null, EventArgs.Empty));

    /// <summary>
    /// Application.OpenForms keeps opening order, so LastOrDefault gives the newest form of type T,
    /// or null.
    /// </summary>
    static T Open<T>() where T : Form => Application.OpenForms.OfType<T>().LastOrDefault();

    /// <summary>
    /// Disposes every form except the browser's own, including windows and dialogs opened by
    /// earlier steps.
    /// </summary>
    static void CloseOthers(Browser browser) => Application.OpenForms.Cast<Form>().Where(f => f != browser.Form).ToList().ForEach(f => f.Dispose());

    /// <summary>
    /// The PageServer exists only to claim an address; disposing it frees the port for the listener
    /// that takes it next.
    /// </summary>
    static string FreeAddress()
    {
        using var server = new PageServer();
        return server.Address;
    }

    // The Twitter stand-in with alice and bob following each other; the client is pointed at it.
    static void StartTwitter()
    {
        string accounts = Path.GetTempFileName(), address = FreeAddress();
        File.WriteAllLines(accounts, new[] { "alice|alicepass|bob|Alice||", "bob|bobpassword|alice|Bob||" });
        // The Twitter server binds the free address's port, and the same address becomes
        // BaseAddress, so every client reaches it.
        TwitterServer.Program.Start(accounts, new Uri(address).Port.ToString());
        File.Delete(accounts);
        TwitterClient.BaseAddress = address;
    }

    // The modal dialog of type T that the handler opens, kept and answered here (closed, unless told how) instead of by the harness.
    static T Catch<T>(Browser browser, string handler, Action<T> answer = null) where T : Form
    {
        T found = null;
        var closer = Field<System.Windows.Forms.Timer>(browser, "closer");
        // The harness's closer would shut the dialog first, so it is paused while the handler runs
        // and restarted afterwards.
        closer.Stop();
        var timer = new System.Windows.Forms.Timer { Interval = 10, Enabled = true };
        // found is set on the first tick that sees a T and then kept. The answer runs on that tick
        // and any later one, and by default it just closes the form.
        timer.Tick += (s, e) => { if ((found = found ?? Open<T>()) != null) (answer ?? (f => f.Close()))(found); };
        Menu(browser, handler);
        // Disposed once the handler returns, so it cannot touch forms opened later.
        timer.Dispose();
        closer.Start();
        return found;
    }

    [Fact]
    public void FullScreenAndNewPrivateAndEncryptedWindows()
    {
        using var server = new PageServer();
        using var browser = new Browser();
        // Catch has already closed the full-screen window; its browser is still read for the page
        // it was given.
        var full = Catch<FullScreenBrowser>(browser, "fullScreenToolStripMenuItem_Click").FullScreenAx;
        Browser.Pump(5000, () => full.Url != null);
        Assert.Equal("about:blank", full.Url.ToString());
        // Only one FullScreenBrowser is listed, because Catch closed the first one itself and did
        // not leave it to the harness.
        Raise(browser.Form, "OnKeyDown", new KeyEventArgs(Keys.F11));
        Assert.Equal(new[] { "FullScreenBrowser" }, browser.Dialogs);
        // toolStripMenuItem2 opens a second, ordinary MainForm.
        Menu(browser, "toolStripMenuItem2_Click");
        Assert.NotSame(browser.Form, Open<MainForm>());
        // toolStripMenuItem4 opens a private window with a visible notice that its button1 hides.
        Menu(browser, "toolStripMenuItem4_Click");
        var notice = Field<Panel>(Open<MainForm>(), "privateBrowsingNotice");
        Assert.Equal("Element Browser (Private) -", Open<MainForm>().Text);
        Assert.True(notice.Visible);
        Raise(notice.Controls["button1"], "OnClick");
        Assert.False(notice.Visible);
        var privateTab = Field<WebKitBrowser>(Open<MainForm>(), "Tab1Browser");
        Browser.Pump(5000, () => privateTab.Url != null);
        Assert.Equal("about:blank", privateTab.Url.ToString());
        // through a local proxy: nothing leaves 127.0.0.1
        IWebProxy proxy = WebRequest.DefaultWebProxy;
        // Only the encrypted window's creation sees the local proxy, and the previous default is
        // restored right after.
        WebRequest.DefaultWebProxy = new WebProxy(server.Address);
        Menu(browser, "newEncryptedSurfingWindowToolStripMenuItem_Click");
        WebRequest.DefaultWebProxy = proxy;
        Assert.Equal("Element Browser (Encrypted Surfing) -", Open<MainForm>().Text);
        CloseOthers(browser);
        // a page's window.open opens a new window on the address it asks for
        server.Pages["/a"] = "<script>window.open('b')</script>";
        server.Pages["/b"] = "<title>B</title>";
        browser.Type(server.Address + "a");
        var opened = Field<WebKitBrowser>(Open<MainForm>(), "Tab1Browser");
        Browser.Pump(5000, () => opened.DocumentTitle == "B");
        Assert.Equal(server.Address + "b", opened.Url.ToString());
        CloseOthers(browser);
    }

    [Fact]
    public void PreferencesAndAccountAreStoredForTheNextStart()
    {
        StartTwitter();
        // The picture list is read from UserPics beside the assembly. A copy of Default.png gives
        // a second choice and is deleted at the end.
        string pictures = Path.Combine(Path.GetDirectoryName(typeof(MainForm).Assembly.Location), "VirtualStore", "UserPics");
        File.Copy(Path.Combine(pictures, "Default.png"), Path.Combine(pictures, "Other.png"), true);
        using var browser = new Browser();
        // The harness closes all three dialogs. The Preferences and AccountOptions below are built
        // directly so they can be filled in.
        Menu(browser, "preferencesToolStripMenuItem_Click", "menuItem12_Click", "menuItem6_Click");
        Assert.Equal(new[] { "Preferences", "Preferences", "AccountOptions" }, browser.Dialogs);
        var preferences = new Preferences();
        var boxes = preferences.Controls.OfType<TextBox>().ToArray();
        (boxes[0].Text, boxes[1].Text, boxes[2].Text, boxes[3].Text) = ("alice", "alicepass", "alice@example.com", "secret");
        Raise((Button)preferences.AcceptButton, "OnClick");
        var account = new AccountOptions();
        account.tabPage1.Controls[0].Text = "Jane";
        // the picture is one of the files in VirtualStore/UserPics, nothing else
        var picture = (ComboBox)account.tabPage2.Controls[0];
        Assert.Equal(new[] { "Default.png", "Other.png" }, picture.Items.Cast<string>());
        picture.SelectedItem = "Other.png";
        Raise((Button)account.AcceptButton, "OnClick");
        // The next start (a new window) reads what was stored.
        Settings.Default.Reload();
        Menu(browser, "toolStripMenuItem2_Click");
        var social = Field<SocialDashboardControl>(Open<MainForm>(), "EBApp");
        Assert.Equal("Jane", Field<Label>(Open<MainForm>(), "userNameItem").Text);
        Assert.Equal("alice", social.mainForm1.usernameTextBox.Text);
        Assert.Equal("alice@example.com", social.clientForm1.accountTextBox.Text);
        // The passwords are not kept as typed, yet the next start has them and signs in to Twitter.
        Assert.DoesNotContain("alicepass", Settings.Default.TwitterPW);
        Assert.DoesNotContain("secret", Settings.Default.MSNPassword);
        Assert.Equal(("alicepass", "secret"), (social.mainForm1.passwordTextBox.Text, social.clientForm1.passwordTextBox.Text));
        // A non-null loader thread shows that the Twitter sign-in ran at start.
        Assert.NotNull(Field<Thread>(social.mainForm1, "_thread"));
        Assert.Equal("Other.png", Settings.Default.UserPic);
        CloseOthers(browser);
        File.Delete(Path.Combine(pictures, "Other.png"));
    }

    [Fact]
    public void PreferencesSetTheSearchEngineThemeAnimationsAndThumbnailsForTheNextStart()
    {
        // Creating Plain makes it selectable in the theme combo box. It stays empty, so loading it
        // later fails.
        string plain = Directory.CreateDirectory(Path.Combine(Path.GetDirectoryName(typeof(MainForm).Assembly.Location), "VirtualStore", "Themes", "Plain")).FullName;
        using var browser = new Browser();
        var preferences = new Preferences();
        preferences.Controls.OfType<TextBox>().Last().Text = "example";
        preferences.Controls.OfType<ComboBox>().Single().SelectedItem = "Plain";
        // Every check box is flipped, so the expected flags are the opposites of the states the
        // boxes started in.
        foreach (var box in preferences.Controls.OfType<CheckBox>()) box.Checked = !box.Checked;
        Raise((Button)preferences.AcceptButton, "OnClick");
        Settings.Default.Reload();
        var s = Settings.Default;
        Assert.Equal(("example", "Plain", true, false, true, true), (s.MySearchEngine, s.Theme, s.ThemingEnabled, s.Animations, s.LiveTabs, s.HighQualityTabs));
        // The next start loads the theme (an empty folder: it says so), fades no button and starts the live thumbnails.
        Menu(browser, "toolStripMenuItem2_Click");
        // Removed only after the new window has already tried to load the theme.
        Directory.Delete(plain);
        Assert.Equal(new[] { "MessageBoxForm" }, browser.Dialogs);
        Assert.False(Field<DevComponents.DotNetBar.ButtonX>(Open<MainForm>(), "Pearl").FadeEffect);
        var worker = Field<BackgroundWorker>(Open<MainForm>(), "liveThumbnailsWorker");
        Assert.True(worker.IsBusy);
        // Turning LiveTabs off lets the worker finish; the wait keeps it from running on into
        // later tests.
        s.LiveTabs = false;
        Browser.Pump(5000, () => !worker.IsBusy);
        CloseOthers(browser);
    }

    [Fact]
    public void AboutBoxAboutPagesAndReportAProblem()
    {
        using var server = new PageServer();
        using var browser = new Browser();
        Menu(browser, "aboutElementBrowserToolStripMenuItem_Click");
        Assert.Equal(new[] { "AboutBox" }, browser.Dialogs);
        Assert.Equal("", Settings.Default.HistoryItem2); // a dialog does not reload the page
        var tab = browser.Get<WebKitBrowser>("Tab1Browser");
        foreach (var (handler, page) in new[] { ("advancedSettingsEditorToolStripMenuItem_Click", "about:config"),
            ("browserPluginsToolStripMenuItem_Click", "about:plugins"), ("cacheManagerToolStripMenuItem_Click", "about:cache") })
        {
            browser.Loads(() => Menu(browser, handler));
            // Each about page opens in the first tab.
            Assert.Equal(page, tab.Url.ToString());
        }
        server.Pages["/a"] = "<html><title>A</title>text</html>";
        browser.Type(server.Address + "a");
        var report = Catch<KnownIssues>(browser, "orToolStripMenuItem_Click");
        Assert.Equal("A", report.lblPageTitle.Text);
        Assert.Equal(server.Address + "a", report.URLBox.Text);
        // The screenshot has the same size as the tab.
        Assert.Equal(tab.Size, report.Screenshot.Image.Size);
        var shot = (Bitmap)report.Screenshot.Image; // the page's text is in the capture, not one colour
        // Scans the top 200 by 40 pixels row by row, with i % 200 as x and i / 200 as y.
        Assert.Contains(Enumerable.Range(0, 200 * 40).Select(i => shot.GetPixel(i % 200, i / 200)), pixel => pixel != shot.GetPixel(0, 0));
    }

    [Fact]
    public void ClearPrivateDataAndExitAsksUntilNeverRemind()
    {
        using var browser = new Browser();
        browser.Type("about:config");
        Menu(browser, "clearPrivateDataToolStripMenuItem_Click", "exitToolStripMenuItem_Click");
        Assert.Equal(new[] { "ClearPrivateData", "DoYouAlwaysWantToSave" }, browser.Dialogs);
        // Exit asked whether to save and then disposed the browser's form.
        Assert.True(browser.Form.IsDisposed);
        // Accepting a new ClearPrivateData clears all fifteen HistoryItem settings, and Reload
        // shows they were stored empty.
        Raise((Button)new ClearPrivateData().AcceptButton, "OnClick");
        Settings.Default.Reload();
        Assert.All(Enumerable.Range(1, 15), i => Assert.Equal("", Settings.Default["HistoryItem" + i]));

        using var next = new Browser();
        var ask = new DoYouAlwaysWantToSave();
        ask.Show();
        // Checking the box before closing stores the never-remind choice, so the next exit asks
        // nothing.
        ask.Controls.OfType<CheckBox>().Single().Checked = true;
        ask.Close();
        Menu(next, "exitToolStripMenuItem_Click");
        Assert.Empty(next.Dialogs);
    }

    [Fact]
    public void ClearPrivateDataEmptiesTheHistoryTab()
    {
        using var server = new PageServer();
        using var browser = new Browser();
        server.Pages["/a"] = "<title>A</title>";
        browser.Type(server.Address + "a");
        var history = browser.Get<ListBox>("historyList");
        // Here the dialog is accepted rather than just closed, so the open browser's history and
        // visited lists must empty too.
        Catch<ClearPrivateData>(browser, "clearPrivateDataToolStripMenuItem_Click", dialog => ((Button)dialog.AcceptButton).PerformClick());
        Assert.Empty(history.Items);
        Assert.Empty(browser.Get<ListBox>("visitedUrls").Items);
    }

    [Fact]
    public void MalwareScanAndAWidgetThatCannotStart()
    {
        using var browser = new Browser();
        Menu(browser, "scanForSpywareOnYourComputerToolStripMenuItem_Click");
        Assert.NotNull(Open<ScanForMalware>());
        var widgets = browser.Get<ListBox>("widgetsList");
        Assert.Equal(new[] { "Calculator" }, widgets.Items.Cast<string>());
        widgets.SelectedIndex = 0;
        // Selecting Calculator tries to start it; the failure shows a message box, which is
        // awaited for up to 200 ms.
        Browser.Pump(200, () => browser.Dialogs.Any());
        Assert.Equal(new[] { "MessageBoxForm" }, browser.Dialogs);
        CloseOthers(browser);
    }

    [Fact]
    public void ThemesLoadOrSaySoAndShelvesHover()
    {
        string themes = Path.Combine(Path.GetDirectoryName(typeof(MainForm).Assembly.Location), "VirtualStore", "Themes");
        string plain = Directory.CreateDirectory(Path.Combine(themes, "Plain")).FullName;
        // Every image the theme needs is a copy of one Default image. ShelfHover is read as .bmp
        // and all the others as .png.
        foreach (string image in ("Toolbar ApplicationButton_Normal ApplicationButton_Hover MenuBrand btnBack btnForward btnReload btnBookmarks btnHome btnTabs " +
            "btnTools ApplicationButtonDrop ApplicationMenuCommandBackground HubBackground SharedGradient shelftabbg ShelfHover").Split(' '))
            File.Copy(Path.Combine(themes, "Default", "shelftabbg.png"), Path.Combine(plain, image + (image == "ShelfHover" ? ".bmp" : ".png")));
        // The finally removes Plain even when an assertion fails.
        try
        {
            using var browser = new Browser(s => { s.ThemingEnabled = true; s.Theme = "Plain"; });
            var shelf = browser.Get<Panel>("Shelf1");
            Assert.NotNull(browser.Get<Panel>("toolbar").BackgroundImage);
            var image = shelf.BackgroundImage;
            Raise(shelf, "OnMouseEnter");
            // Entering the shelf swaps in the hover image.
            Assert.NotSame(image, shelf.BackgroundImage);
            Assert.Empty(browser.Dialogs);
        }
        finally
        {
            Directory.Delete(plain, true);
        }
        // With no theme folder, hovering a shelf shows a message box followed by an error report.
        using var missing = new Browser(s => { s.ThemingEnabled = true; s.Theme = "Missing"; });
        Raise(missing.Get<Panel>("Shelf1"), "OnMouseEnter");
        Assert.Equal(new[] { "MessageBoxForm", "ErrorReport" }, missing.Dialogs);
    }

    [Fact]
    public void SyncWindowShowsTheAccountName()
    {
        using var browser = new Browser(s => s.AccountName = "Jane");
        Menu(browser, "menuItem7_Click");
        var sync = browser.Get<System.Windows.Forms.Timer>("syncTimer");
        // A 10 ms interval makes the sync window open quickly; the timer is stopped once it has
        // opened, so no more appear.
        sync.Interval = 10;
        Browser.Pump(2000, () => Open<frmSync>() != null);
        sync.Stop();
        Assert.Equal("Jane", Open<frmSync>().UserName.Text);
        CloseOthers(browser);
    }

    [Fact]
    public void DownloadOpensTheDownloadManager()
    {
        using var listener = new HttpListener();
        listener.Prefixes.Add(FreeAddress());
        listener.Start();
        // Answers a single request with a zip content type and an empty body.
        listener.BeginGetContext(r => { var c = listener.EndGetContext(r); c.Response.ContentType = "application/zip"; c.Response.Close(); }, null);
        using var browser = new Browser();
        browser.Type(listener.Prefixes.Single() + "file.zip");
        // The tab stays on about:blank, and a Downloads window opens instead.
        Assert.Equal("about:blank", browser.Get<WebKitBrowser>("Tab1Browser").Url.ToString());
        Assert.Contains(Application.OpenForms.Cast<Form>(), f => f.Text == "Downloads");
        CloseOthers(browser);
    }

    [Fact]
    public void PrintSaveSourceAndApplicationView()
    {
        using var server = new PageServer();
        using var browser = new Browser();
        server.Pages["/a"] = "<html><title>A</title>text</html>";
        browser.Type(server.Address + "a");
        Menu(browser, "printToolStripMenuItem_Click", "toolStripMenuItem1_Click", "savePageAsToolStripMenuItem_Click");
        // print, print, save as; no error report
        Assert.Equal(new[] { "DialogForm", "DialogForm", "DialogForm" }, browser.Dialogs);
        // The print and save-as dialogs leave no GarbageCollector file behind once closed.
        Assert.Empty(Directory.GetFiles("VirtualStore", "GarbageCollector*"));
        // Calling the hidden view's completion handler directly opens a Viewcode window whose
        // title has nothing after 'Source of: '.
        browser.Form.hiddentrident_NavigateComplete(null, EventArgs.Empty);
        Assert.Equal("Source of: ", Open<Viewcode>().Text);
        Menu(browser, "buttonItem33_Click_1");
        var view = Open<ApplicationView>().webBrowser1;
        Browser.Pump(5000, () => view.DocumentTitle == "A");
        Assert.Equal("A", view.DocumentTitle);
        Assert.Equal(view.ClientSize, view.Controls.OfType<TextBox>().Single().Size); // the page fills the new window
        CloseOthers(browser);
    }

    [Fact]
    public void SavePageAsSavesTheShownPagesHtml()
    {
        using var server = new PageServer();
        using var browser = new Browser();
        server.Pages["/a"] = "<html><title>A</title>text</html>";
        browser.Type(server.Address + "a");
        // The file the Save As dialog saves from, read while the dialog is open.
        string handed = null;
        Catch<Form>(browser, "savePageAsToolStripMenuItem_Click", dialog =>
        {
            // ??= keeps the content read on the first tick that sees the dialog, while the file is
            // still there.
            handed ??= File.ReadAllText(Directory.GetFiles("VirtualStore", "GarbageCollector*").Single());
            dialog.Close();
        });
        Assert.Equal(server.Pages["/a"], handed);
    }

    [Fact]
    public void SidebarSignsInToTwitterAtStartShowsTheTimelineAndPosts()
    {
        StartTwitter();
        new TwitterClient("bob", "bobpassword").UpdateStatus("hello");
        using var browser = new Browser(s => { s.TwitterAccount = "alice"; s.TwitterPW = "alicepass"; });
        var twitter = browser.Get<SocialDashboardControl>("EBApp").mainForm1;
        // Waits for the loader that the sign-in at start began.
        Browser.Pump(5000, () => !Field<Thread>(twitter, "_thread").IsAlive);
        Assert.Equal(new[] { "hello" }, twitter.timelineTabPage.Controls.Cast<Control>().Select(c => ((TwitterStatus)c.Tag).Text));
        twitter.statusTextBox.Text = "tea";
        Raise(twitter.updatePictureBox, "OnClick");
        // bob follows alice, so alice's post shows in his friend timeline.
        Assert.Contains("tea", new TwitterClient("bob", "bobpassword").GetFriendTimeline().Values.Select(status => status.Text));
        Assert.Empty(browser.Dialogs);
    }

    // Six statuses overflow the timeline: its page, scrollbar included, must lie inside the sidebar's social tab.
    [Fact]
    public void SidebarShowsTheWholeTimelineWithItsScrollbar()
    {
        StartTwitter();
        for (int i = 1; i <= 6; i++) new TwitterClient("bob", "bobpassword").UpdateStatus("status " + i);
        using var browser = new Browser(s => { s.TwitterAccount = "alice"; s.TwitterPW = "alicepass"; });
        var social = browser.Get<SocialDashboardControl>("EBApp");
        Browser.Pump(5000, () => !Field<Thread>(social.mainForm1, "_thread").IsAlive);
        Menu(browser, "btnBookmark_Click");
        // Opens the sidebar and selects its third tab, the social one, then pumps briefly so the
        // layout can settle.
        browser.Get<TabControl>("sidebarTabs").SelectedIndex = 2;
        Browser.Pump(100);
        var page = social.mainForm1.timelineTabPage;
        Assert.Equal(6, page.Controls.Count);
        Assert.True(page.VerticalScroll.Visible);
        // Both rectangles are in screen coordinates, so containment means the page and its
        // scrollbar lie inside the social tab's client area.
        Assert.True(social.Parent.RectangleToScreen(social.Parent.ClientRectangle).Contains(page.Parent.RectangleToScreen(page.Bounds)));
    }

    // A link clicked in a status is asked of the shown tab (here tab 2), each time it is clicked; the load is cancelled, so nothing leaves 127.0.0.1.
    [Fact]
    public void ALinkInAStatusLoadsInTheShownTab()
    {
        StartTwitter();
        new TwitterClient("bob", "bobpassword").UpdateStatus("read http://example.com/news today");
        using var browser = new Browser(s => { s.TwitterAccount = "alice"; s.TwitterPW = "alicepass"; });
        var twitter = browser.Get<SocialDashboardControl>("EBApp").mainForm1;
        Browser.Pump(5000, () => !Field<Thread>(twitter, "_thread").IsAlive);
        // Opens a second tab, which becomes the shown one.
        browser.Call("OpenTab2");
        var asked = new System.Collections.Generic.List<string>();
        // Records every address Tab2 is asked to load and cancels the load.
        browser.Get<WebKitBrowser>("Tab2Browser").Navigating += (s, e) => { asked.Add(e.Url.ToString()); e.Cancel = true; };
        var status = (LinkLabel)((TableLayoutPanel)twitter.timelineTabPage.Controls[0]).GetControlFromPosition(3, 0);
        // Raises OnLinkClicked twice with the status's first link, the address; each click must
        // reach Tab2.
        for (int i = 0; i < 2; i++) typeof(LinkLabel).GetMethod("OnLinkClicked", Any).Invoke(status, new object[] { new LinkLabelLinkClickedEventArgs(status.Links[0]) });
        Browser.Pump(5000, () => asked.Count(url => url == "http://example.com/news") == 2);
        Assert.Equal(2, asked.Count(url => url == "http://example.com/news"));
    }
}
