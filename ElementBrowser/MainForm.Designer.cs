using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DigeratiTech.Windows.Forms;
using WebKit;
using WebKitBrowserTest;

namespace ElementBrowser;

public partial class MainForm
{
    const int AW_ACTIVATE = 0x20000, AW_HIDE = 0x10000;
    IContainer components = new Container();
    bool slideAnimation;
    WebBrowserTabPage selectedClassicTab;
    WebKitBrowser Tab1Browser = new(), Tab2Browser = new(), Tab3Browser = new(), Tab4Browser = new(), Tab5Browser = new(), Tab6Browser = new(), Tab7Browser = new(), Tab8Browser = new(), Tab9Browser = new();
    TextBox AddressBar = new(), zoomPercentBox = new();
    ButtonX StopRefreshButton = new(), Pearl = new(), backButton = new(), forwardButton = new(), bookmarksButton = new(), homeButton = new(), newTabButton = new(), toolsButton = new(),
        menuButton1 = new(), menuButton2 = new(), menuButton3 = new(), menuButton4 = new(), menuButton5 = new(), menuButton6 = new(), menuButton7 = new(),
        menuButton8 = new(), menuButton9 = new(), menuButton10 = new(), menuButton11 = new(), menuButton12 = new(), menuButton13 = new(), menuButton14 = new(),
        panelButton1 = new(), panelButton2 = new(), panelButton3 = new();
    PictureBox LoadingIndicator = new(), Tab1Indicator = new(), Tab2Indicator = new(), Tab3Indicator = new(), Tab4Indicator = new(), Tab5Indicator = new(), Tab6Indicator = new(),
        Tab7Indicator = new(), Tab8Indicator = new(), Tab9Indicator = new(), Tab1ExposePreview = new(), Tab2ExposePreview = new(), Tab3ExposePreview = new(),
        Tab4ExposePreview = new(), Tab5ExposePreview = new(), Tab6ExposePreview = new(), Tab7ExposePreview = new(), Tab8ExposePreview = new(), Tab9ExposePreview = new(),
        lockIcon = new(), securityIcon = new(), favIcon = new(), rssButton = new(), userPicture = new(), applicationButtonDrop = new();
    Panel Shelf1 = new(), Shelf2 = new(), Shelf3 = new(), Shelf4 = new(), Shelf5 = new(), Shelf6 = new(), Shelf7 = new(), Shelf8 = new(), Shelf9 = new(),
        Tab2Container = new FlowLayoutPanel(), Tab3Container = new FlowLayoutPanel(), Tab4Container = new FlowLayoutPanel(), Tab5Container = new FlowLayoutPanel(),
        Tab6Container = new FlowLayoutPanel(), Tab7Container = new FlowLayoutPanel(), Tab8Container = new FlowLayoutPanel(), Tab9Container = new FlowLayoutPanel(),
        Tab2ExposeFrame = new(), Tab3ExposeFrame = new(), Tab4ExposeFrame = new(), Tab5ExposeFrame = new(), Tab6ExposeFrame = new(), Tab7ExposeFrame = new(),
        Tab8ExposeFrame = new(), Tab9ExposeFrame = new(), ExposePanel = new FlowLayoutPanel(), bookmarksPanel = new(), shelfPane = new(), tabPreviewPanel = new(),
        privateBrowsingNotice = new FlowLayoutPanel(), zoomPanel = new FlowLayoutPanel(), summaryPanel = new FlowLayoutPanel(), qw = new(), zoomBrowserPanel = new(), toolbar = new(), browserArea = new(), addressPanel = new(), dockSeparator = new(),
        applicationMenu = new(), applicationMenuCommands = new(), applicationMenuBrand = new(), startPagePanel = new(), navigationOverlay = new(), loadingOverlay = new();
    Label Tab1Button = new(), Tab2Button = new(), Tab3Button = new(), Tab4Button = new(), Tab5Button = new(), Tab6Button = new(), Tab7Button = new(), Tab8Button = new(),
        Tab9Button = new(), Tab1ExposeTitle = new(), Tab2ExposeTitle = new(), Tab3ExposeTitle = new(), Tab4ExposeTitle = new(), Tab5ExposeTitle = new(),
        Tab6ExposeTitle = new(), Tab7ExposeTitle = new(), Tab8ExposeTitle = new(), Tab9ExposeTitle = new(), userNameItem = new(), securityLabel = new(),
        securityDescription = new(), phishingWarning = new();
    TabControl sidebarTabs = new(), classicTabs = new();
    TabPage bookmarksTab = new("Bookmarks"), historyTab = new("History");
    ListBox widgetsList = new(), historyList = new(), visitedUrls = new();
    CheckBoxItem classicTabsCheckBox = new(), shelvesCheckBox = new();
    ToolStripMenuItem coolIrisItem = new("Cooliris");
    Timer dockTimer = new(), syncTimer = new(), uiFixerTimer = new(), shelfShowTimer = new(), shelfHideTimer = new(), dockShowTimer = new(), restoreTimer = new();
    BubbleBar bubbleBar1 = new();
    BubbleButton bubbleButton1 = new(), bubbleButton2 = new(), bubbleButton3 = new(), bubbleButton4 = new(), bubbleButton5 = new(), bubbleButton6 = new(), bubbleButton7 = new(),
        bubbleButton8 = new(), bubbleButton9 = new(), bubbleButton10 = new(), bubbleButton11 = new(), bubbleButton12 = new(), bubbleButton13 = new(), bubbleButton14 = new(), bubbleButton15 = new(), bubbleButton16 = new(),
        bubbleButton17 = new(), bubbleButton18 = new(), bubbleButton19 = new(), bubbleButton20 = new();
    UrlSuggestions urlSuggestions = new();
    Hub hub = new();
    WebBrowser CompatibilityBrowser = new(), hiddentrident = new(), domBrowser = new();
    ZoomBrowser.ZoomWebBrowser zoomBrowser = new();
    MyDownloader.App.UI.DownloadManagerComponent downloadManager = new();
    FavoritesTreeView bookmarksTree = new();
    VelreLin.SocialDashboardControl EBApp = new();
    OpenFileDialog openFileDialog = new();
    BackgroundWorker liveThumbnailsWorker = new();


    public MainForm() { InitializeComponent(); }

    void InitializeComponent()
    {
        // Docks each control in turn: the first listed is the outermost (left-, top- or bottom-most; the back one for Fill).
        void Put(Control parent, DockStyle dock, int size, params Control[] cs)
        {
            for (int i = cs.Length; i-- > 0;)
            {
                cs[i].Dock = dock;
                if (size > 0 && dock is DockStyle.Left or DockStyle.Right) cs[i].Width = size;
                else if (size > 0) cs[i].Height = size;
                parent.Controls.Add(cs[i]);
            }
        }
        ButtonX Btn(ButtonX b, string text, EventHandler h) { b.Text = text; b.AutoSize = true; b.Click += h; return b; }
        LinkLabel Link(Control parent, string text, LinkLabelLinkClickedEventHandler h)
        {
            var l = new LinkLabel { Text = text, AutoSize = true, Name = h.Method.Name.Replace("_LinkClicked", "") };
            l.LinkClicked += h;
            parent.Controls.Add(l);
            return l;
        }
        ToolStripItemCollection Items(ToolStripItemCollection items, params (string, EventHandler)[] entries)
        {
            foreach (var (text, h) in entries) items.Add(new ToolStripMenuItem(text, null, h) { Name = h.Method.Name.Replace("_Click", "") });
            return items;
        }
        ToolStripItemCollection Sub(ContextMenuStrip menu, string text)
        {
            var item = new ToolStripMenuItem(text);
            menu.Items.Add(item);
            return item.DropDownItems;
        }
        void Shelf(Panel s, Label title, PictureBox thumb, Panel c, EventHandler click, EventHandler enter, EventHandler leave, params (string, LinkLabelLinkClickedEventHandler)[] links)
        {
            s.Visible = c.Visible = s == Shelf1;
            s.Padding = new Padding(5);
            s.Click += click; s.MouseEnter += enter; s.MouseLeave += leave;
            title.Click += click; thumb.Click += click; c.Click += click;
            thumb.SizeMode = PictureBoxSizeMode.Zoom;
            foreach (var (text, h) in links) Link(c, text, h);
            Put(s, DockStyle.Fill, 0, thumb);
            c.AutoSize = true;
            Put(s, DockStyle.Bottom, 0, c);
            Put(s, DockStyle.Top, 16, title);
        }
        void Tile(Panel frame, PictureBox preview, Label title, EventHandler click)
        {
            frame.Size = new Size(220, 170);
            preview.SizeMode = PictureBoxSizeMode.Zoom;
            preview.Click += click;
            Put(frame, DockStyle.Fill, 0, preview);
            Put(frame, DockStyle.Top, 16, title);
            ExposePanel.Controls.Add(frame);
        }

        SuspendLayout();
        foreach (var c in new Component[] { dockTimer, syncTimer, uiFixerTimer, shelfShowTimer, shelfHideTimer, dockShowTimer, restoreTimer, liveThumbnailsWorker, openFileDialog, downloadManager }) components.Add(c);
        uiFixerTimer.Interval = 250;
        uiFixerTimer.Enabled = true;
        syncTimer.Interval = 600000;
        uiFixerTimer.Tick += UIFixer_Tick; syncTimer.Tick += Sync_Tick; shelfShowTimer.Tick += shelfShowTimer_Tick; shelfHideTimer.Tick += shelfHideTimer_Tick; dockShowTimer.Tick += dockShowTimer_Tick; dockTimer.Tick += dockTimer_Tick; restoreTimer.Tick += restoreTimer_Tick;
        // A pass draws the tabs and sets the shelves' thumbnails and titles, which only the UI thread may touch (from another
        // thread Mono's X and GDI+ calls corrupt memory and end the browser): the worker runs each pass there, and leaves
        // that thread a moment for its own work before the next.
        liveThumbnailsWorker.DoWork += (s, e) => { Invoke(new DoWorkEventHandler(LiveThumbnailsWorker_DoWork), s, e); System.Threading.Thread.Sleep(100); };
        liveThumbnailsWorker.RunWorkerCompleted += bw_RunWorkerCompleted;

        // Toolbar: application button, navigation buttons and the address bar.
        addressPanel.Padding = new Padding(4);
        Put(addressPanel, DockStyle.Fill, 0, AddressBar);
        Put(addressPanel, DockStyle.Left, 20, favIcon);
        Put(addressPanel, DockStyle.Right, 20, rssButton, lockIcon, LoadingIndicator);
        var go = Btn(new ButtonX(), "Go", btnGo_Click);
        go.MouseEnter += btnGo_MouseEnter;
        Put(addressPanel, DockStyle.Right, 0, Btn(new ButtonX(), "Search", SearchWeb_Click), go);
        rssButton.Visible = LoadingIndicator.Visible = false;
        AddressBar.KeyDown += AddressBar_KeyDown;
        AddressBar.TextChanged += AddressBar_TextChanged;
        Put(toolbar, DockStyle.Fill, 0, addressPanel);
        Put(toolbar, DockStyle.Left, 0, Btn(Pearl, "Menu", null), applicationButtonDrop, Btn(backButton, "Back", btnBack_Click), Btn(forwardButton, "Forward", btnForward_Click),
            Btn(StopRefreshButton, "Reload", StopRefreshButton_Click), Btn(homeButton, "Home", buttonX23_Click), Btn(bookmarksButton, "Bookmarks", btnBookmark_Click),
            Btn(newTabButton, "New tab", buttonX24_Click), Btn(toolsButton, "Tools", null));
        applicationButtonDrop.Width = 12;
        Pearl.MouseEnter += Pearl_MouseEnter;
        Pearl.MouseLeave += Pearl_MouseLeave;
        Pearl.Click += (s, e) => { applicationMenu.Visible = !applicationMenu.Visible; applicationMenu.BringToFront(); };
        urlSuggestions.Visible = false;
        urlSuggestions.StaticURL.TextChanged += StaticURL_TextChanged;

        // The tools menu, and the context menus of the toolbar, the dock, the shelf pane and the bookmarks.
        var tools = new ContextMenuStrip(components);
        toolsButton.Click += (s, e) => tools.Show(toolsButton, 0, toolsButton.Height);
        Items(Sub(tools, "File"), ("New window", toolStripMenuItem2_Click), ("New private window", toolStripMenuItem4_Click),
            ("New encrypted surfing window", newEncryptedSurfingWindowToolStripMenuItem_Click), ("Open file...", openFileToolStripMenuItem_Click),
            ("Save page as...", savePageAsToolStripMenuItem_Click), ("Print...", printToolStripMenuItem_Click), ("Print page", toolStripMenuItem1_Click),
            ("Copy", toolStripMenuItem79_Click), ("Exit", exitToolStripMenuItem_Click));
        Items(Sub(tools, "View"), ("Hub", toolStripMenuItem2_Click_1), ("New tab", toolStripMenuItem3_Click), ("Bookmarks", toolStripMenuItem6_Click),
            ("History", toolStripMenuItem5_Click), ("Full screen", fullScreenToolStripMenuItem_Click), ("Compatibility view", webpageCompatiblityModeToolStripMenuItem_Click),
            ("Minimize shelf pane", minimizePaneToolStripMenuItem_Click), ("Restore window", restoreWindowToolStripMenuItem_Click))
            .AddRange(new ToolStripItem[] { shelvesCheckBox, classicTabsCheckBox });
        shelvesCheckBox.Text = "Shelves";
        shelvesCheckBox.Checked = true;
        shelvesCheckBox.Click += viewShelfsToolStripMenuItem_Click;
        classicTabsCheckBox.Text = "Classic tabs";
        classicTabsCheckBox.Click += classicTabsToolStripMenuItem_Click;
        Items(Sub(tools, "Tools"), ("Preferences", preferencesToolStripMenuItem_Click), ("Advanced settings", advancedSettingsEditorToolStripMenuItem_Click),
            ("Plugins", browserPluginsToolStripMenuItem_Click), ("Cache", cacheManagerToolStripMenuItem_Click),
            ("JavaScript console", javaScriptDebugConsoleToolStripMenuItem_Click), ("Scan for spyware", scanForSpywareOnYourComputerToolStripMenuItem_Click),
            ("Clear private data", clearPrivateDataToolStripMenuItem_Click), ("Pin this site to the dock", pinThisSiteToDockToolStripMenuItem_Click),
            ("Close the web application dock", closeWebApplicationDockToolStripMenuItem_Click)).Add(coolIrisItem);
        coolIrisItem.Visible = false;
        Items(Sub(tools, "Help"), ("Help", helpToolStripMenuItem_Click), ("Report an issue", orToolStripMenuItem_Click),
            ("About Element Browser", aboutElementBrowserToolStripMenuItem_Click));
        toolbar.ContextMenuStrip = new ContextMenuStrip(components);
        Items(toolbar.ContextMenuStrip.Items, ("Classic tabs", menuItem3_Click), ("Restore window", menuItem4_Click), ("Minimize shelf pane", menuItem5_Click),
            ("Account", menuItem6_Click), ("Sync", menuItem7_Click), ("Bookmarks", menuItem8_Click), ("Dock", menuItem9_Click), ("Shelves", menuItem10_Click),
            ("Use classic tabs", menuItem11_Click), ("Preferences", menuItem12_Click));
        bubbleBar1.ContextMenuStrip = new ContextMenuStrip(components);
        Items(bubbleBar1.ContextMenuStrip.Items, ("Customize web apps", menuItem1_Click), ("Close the dock", menuItem2_Click));
        shelfPane.ContextMenuStrip = new ContextMenuStrip(components);
        Items(shelfPane.ContextMenuStrip.Items, ("Close tab", closeTabToolStripMenuItem_Click), ("Bookmark this tab", bookmarkThisTabToolStripMenuItem_Click),
            ("Reload tab", reloadTabToolStripMenuItem_Click), ("Close shelf pane", closeShelfPaneToolStripMenuItem_Click), ("Open tab 4", toolStripMenuItem8_Click),
            ("Close tabs 3 and 4", toolStripMenuItem11_Click), ("Reload tab 3", toolStripMenuItem9_Click));
        bookmarksTree.ContextMenuStrip = new ContextMenuStrip(components);
        Items(bookmarksTree.ContextMenuStrip.Items, ("Rename", renameSelectedBookmarkToolStripMenuItem_Click), ("Reload", reloadBookmarksToolStripMenuItem_Click),
            ("Delete", toolStripMenuItem7_Click), ("Add current page", addCurrentPageToBookmarksToolStripMenuItem_Click));

        // Application menu: brand strip with the user, commands, widgets.
        applicationMenu.Visible = false;
        applicationMenu.BorderStyle = BorderStyle.FixedSingle;
        applicationMenu.Bounds = new Rectangle(0, 34, 420, 330);
        Put(applicationMenu, DockStyle.Fill, 0, applicationMenuCommands);
        Put(applicationMenu, DockStyle.Right, 150, widgetsList);
        Put(applicationMenu, DockStyle.Top, 40, applicationMenuBrand);
        widgetsList.SelectedIndexChanged += WidgetsBox_SelectedIndexChanged;
        userPicture.SizeMode = PictureBoxSizeMode.Zoom;
        Put(applicationMenuBrand, DockStyle.Fill, 0, userNameItem);
        Put(applicationMenuBrand, DockStyle.Left, 40, userPicture);
        var logout = new LinkLabel { Text = "Log out", AutoSize = true, Name = "linkLabel1" };
        logout.Click += linkLabel1_Click;
        Put(applicationMenuBrand, DockStyle.Right, 0, logout);
        Put(applicationMenuCommands, DockStyle.Top, 0, Btn(menuButton1, "Hub", buttonX17_Click), Btn(menuButton2, "Recent sites", buttonItem33_Click_2),
            Btn(menuButton3, "Open file...", buttonItem31_Click), Btn(menuButton4, "Copy", buttonItem34_Click), Btn(menuButton5, "Copy text", buttonItem35_Click),
            Btn(menuButton6, "E-mail this page", buttonItem32_Click), Btn(menuButton7, "Application view", buttonItem33_Click_1),
            Btn(menuButton8, "Shelves", buttonItem23_Click_1), Btn(menuButton9, "Web app dock", buttonItem26_Click_1), Btn(menuButton10, "Dock", buttonItem33_Click),
            Btn(menuButton11, "Close menu", buttonX18_Click), menuButton12, menuButton13, menuButton14, panelButton1, panelButton2, panelButton3);
        menuButton12.Visible = menuButton13.Visible = menuButton14.Visible = panelButton1.Visible = panelButton2.Visible = panelButton3.Visible = false;
        Link(applicationMenuCommands, "Open in application view", linkLabel10_LinkClicked).Dock = DockStyle.Bottom;

        // Shelf pane: a header with its links, then one shelf per tab (tabs 2 to 9 hidden until opened).
        var header = new FlowLayoutPanel();
        Link(header, "Overview", ExposeLabel_LinkClicked);
        Link(header, "Home page tab", linkLabel4_LinkClicked);
        Link(header, "Minimize", linkLabel2_LinkClicked);
        header.Controls.Add(qw);
        qw.Visible = false;
        shelfPane.MouseDoubleClick += pnlShelfs_MouseDoubleClick;
        var tab1Panel = new FlowLayoutPanel { Name = "pnlTab1" };
        tab1Panel.MouseEnter += pnlTab1_MouseEnter;
        Shelf(Shelf1, Tab1Button, Tab1Indicator, tab1Panel, Shelf1_Click, Shelf1_MouseEnter, Shelf1_MouseLeave, ("Close", Tab1Close_LinkClicked), ("New tab", newtab_LinkClicked));
        Shelf(Shelf2, Tab2Button, Tab2Indicator, Tab2Container, Shelf2_Click, Shelf2_MouseEnter, Shelf2_MouseLeave, ("Close", Tab2Close_LinkClicked));
        Shelf(Shelf3, Tab3Button, Tab3Indicator, Tab3Container, Shelf3_Click, Shelf3_MouseEnter, Shelf3_MouseLeave, ("Close", Tab3Close_LinkClicked),
            ("Back to tab 2", Tab2CloseFromTab3_LinkClicked), ("New tab", NewTabFromTab4_LinkClicked));
        Shelf(Shelf4, Tab4Button, Tab4Indicator, Tab4Container, Shelf4_Click, Shelf4_MouseEnter, Shelf4_MouseLeave, ("Close", Tab4Close_LinkClicked),
            ("Close tab 3", CloseTab3FromTab4_LinkClicked));
        Shelf(Shelf5, Tab5Button, Tab5Indicator, Tab5Container, (s, e) => ShowOnlyBrowser(Tab5Browser), null, null);
        Shelf(Shelf6, Tab6Button, Tab6Indicator, Tab6Container, (s, e) => ShowOnlyBrowser(Tab6Browser), null, null);
        Shelf(Shelf7, Tab7Button, Tab7Indicator, Tab7Container, (s, e) => ShowOnlyBrowser(Tab7Browser), null, null);
        Shelf(Shelf8, Tab8Button, Tab8Indicator, Tab8Container, (s, e) => ShowOnlyBrowser(Tab8Browser), null, null);
        Shelf(Shelf9, Tab9Button, Tab9Indicator, Tab9Container, (s, e) => ShowOnlyBrowser(Tab9Browser), null, null);
        Put(shelfPane, DockStyle.Left, 120, Shelf1, Shelf2, Shelf3, Shelf4, Shelf5, Shelf6, Shelf7, Shelf8, Shelf9);
        Put(shelfPane, DockStyle.Top, 20, header);

        // Tab overview, zoom, notices and the other panels laid over the browsers.
        ExposePanel.AutoScroll = true;
        Tile(new Panel(), Tab1ExposePreview, Tab1ExposeTitle, Tab1Expose_Click);
        Tile(Tab2ExposeFrame, Tab2ExposePreview, Tab2ExposeTitle, Tab2Expose_Click);
        Tile(Tab3ExposeFrame, Tab3ExposePreview, Tab3ExposeTitle, (s, e) => { ShowOnlyBrowser(Tab3Browser); CloseExpose(); });
        Tile(Tab4ExposeFrame, Tab4ExposePreview, Tab4ExposeTitle, Tab4Expose_Click);
        Tile(Tab5ExposeFrame, Tab5ExposePreview, Tab5ExposeTitle, Tab5Expose_Click);
        Tile(Tab6ExposeFrame, Tab6ExposePreview, Tab6ExposeTitle, (s, e) => { ShowOnlyBrowser(Tab6Browser); CloseExpose(); });
        Tile(Tab7ExposeFrame, Tab7ExposePreview, Tab7ExposeTitle, (s, e) => { ShowOnlyBrowser(Tab7Browser); CloseExpose(); });
        Tile(Tab8ExposeFrame, Tab8ExposePreview, Tab8ExposeTitle, (s, e) => { ShowOnlyBrowser(Tab8Browser); CloseExpose(); });
        Tile(Tab9ExposeFrame, Tab9ExposePreview, Tab9ExposeTitle, (s, e) => { ShowOnlyBrowser(Tab9Browser); CloseExpose(); });
        var pictureBox3 = new PictureBox { Name = "pictureBox3", Bounds = new Rectangle(10, 10, 200, 150), SizeMode = PictureBoxSizeMode.Zoom };
        pictureBox3.Click += pictureBox3_Click;
        var button2 = new Button { Name = "button2", Text = "Close", Location = new Point(10, 170) };
        button2.Click += button2_Click;
        tabPreviewPanel.Controls.AddRange(new Control[] { pictureBox3, button2 });
        // The zoom browser's panel fits what it shows: its Close link, and zoomBrowser once a zoom has shown it.
        zoomBrowserPanel.AutoSize = true;
        zoomBrowserPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        Put(zoomBrowserPanel, DockStyle.Top, 300, zoomBrowser);
        zoomBrowser.Visible = false;
        Link(zoomBrowserPanel, "Close", linkLabel3_LinkClicked_1).Dock = DockStyle.Top;
        privateBrowsingNotice.Controls.Add(new Label { Text = "Private browsing: pages you visit in this window are not kept.", AutoSize = true });
        var button1 = new Button { Name = "button1", Text = "Home page", AutoSize = true };
        button1.Click += button1_Click;
        privateBrowsingNotice.Controls.Add(button1);
        zoomPanel.Controls.AddRange(new Control[] { new Label { Text = "Zoom (%):", AutoSize = true }, zoomPercentBox });
        Link(zoomPanel, "Zoom", linkLabel12_LinkClicked);
        Link(summaryPanel, "Close", linkLabel11_LinkClicked);
        phishingWarning.Text = "Warning: this page has been reported as a phishing site.";
        CompatibilityBrowser.Navigating += axProgressChange;
        domBrowser.DocumentCompleted += DOMHTML_DocumentCompleted;
        foreach (var tab in new[] { Tab1Browser, Tab2Browser, Tab3Browser, Tab4Browser, Tab5Browser, Tab6Browser, Tab7Browser, Tab8Browser, Tab9Browser })
        {
            tab.DocumentCompleted += navigateComplete2;
            // Any page but about: and about:version takes the place of the about page that typing them laid over browserArea.
            tab.DocumentCompleted += (s, e) =>
            {
                for (int i = browserArea.Controls.Count; i-- > 0;)
                    if (browserArea.Controls[i] is ElementBrowserSpecialPages.AboutVersion page && e.Url.ToString() is not ("about:" or "about:version")) page.Dispose();
            };
        }
        Tab1Browser.Navigating += Tab1ProgressChange;
        Tab1Browser.NewWindowRequest += newWindow2;
        Tab1Browser.DownloadBegin += Tab1Browser_DownloadBegin;
        Put(browserArea, DockStyle.Fill, 0, Tab9Browser, Tab8Browser, Tab7Browser, Tab6Browser, Tab5Browser, Tab4Browser, Tab3Browser, Tab2Browser, Tab1Browser,
            CompatibilityBrowser, classicTabs, startPagePanel, tabPreviewPanel, ExposePanel);
        Put(browserArea, DockStyle.Top, 30, privateBrowsingNotice, phishingWarning, zoomPanel, zoomBrowserPanel, summaryPanel);
        hub.Location = new Point(150, 20);
        browserArea.Controls.AddRange(new Control[] { hub, hiddentrident, domBrowser, navigationOverlay, loadingOverlay });
        foreach (Control c in browserArea.Controls) c.Visible = c == Tab1Browser || c == zoomPanel || c == zoomBrowserPanel;

        // Sidebar: bookmarks, history and the social dashboard.
        var social = new TabPage("Social");
        Put(bookmarksTab, DockStyle.Fill, 0, bookmarksTree);
        Put(historyTab, DockStyle.Fill, 0, historyList, visitedUrls);
        Put(social, DockStyle.Fill, 0, EBApp);
        visitedUrls.Visible = bookmarksPanel.Visible = false;
        bookmarksTree.UrlClick += FavClicked;
        EBApp.mainForm1.ClikedURL.TextChanged += ClikedURL_TextChanged;
        sidebarTabs.TabPages.AddRange(new[] { bookmarksTab, historyTab, social });
        var bar = new ToolStrip();
        bar.Items.Add("Close", null, toolStripButton1_Click).Name = "toolStripButton1";
        Put(bookmarksPanel, DockStyle.Fill, 0, sidebarTabs);
        Put(bookmarksPanel, DockStyle.Top, 0, bar);

        // The dock: twenty slots, shown by CreateDockItems for the stored addresses.
        bubbleButton1.Click += bubbleButton1_Click; bubbleButton2.Click += (s, e) => NavigateFromDock(bubbleButton2.TooltipText); bubbleButton3.Click += bubbleButton3_Click; bubbleButton4.Click += bubbleButton4_Click;
        bubbleButton5.Click += bubbleButton5_Click; bubbleButton6.Click += bubbleButton6_Click; bubbleButton7.Click += bubbleButton7_Click; bubbleButton8.Click += bubbleButton8_Click;
        bubbleButton9.Click += bubbleButton9_Click; bubbleButton10.Click += bubbleButton10_Click; bubbleButton11.Click += bubbleButton11_Click_1;
        bubbleButton12.Click += DockButton12_Click; bubbleButton13.Click += DockButton13_Click; bubbleButton14.Click += DockButton14_Click; bubbleButton15.Click += DockButton15_Click; bubbleButton16.Click += DockButton16_Click;
        bubbleButton17.Click += DockButton17_Click; bubbleButton18.Click += DockButton18_Click; bubbleButton19.Click += DockButton19_Click; bubbleButton20.Click += DockButton20_Click;
        Put(bubbleBar1, DockStyle.Left, 48, bubbleButton1, bubbleButton2, bubbleButton3, bubbleButton4, bubbleButton5, bubbleButton6, bubbleButton7, bubbleButton8,
            bubbleButton9, bubbleButton10, bubbleButton11, bubbleButton12, bubbleButton13, bubbleButton14, bubbleButton15, bubbleButton16, bubbleButton17, bubbleButton18, bubbleButton19, bubbleButton20);
        foreach (Control c in bubbleBar1.Controls) c.Visible = false;
        Link(bubbleBar1, "Hide", linkLabel6_LinkClicked).Dock = DockStyle.Right;

        // Status strip with the connection's security.
        var status = new Panel();
        Put(status, DockStyle.Fill, 0, securityDescription);
        Put(status, DockStyle.Left, 0, securityIcon, securityLabel);
        securityIcon.Width = 20;
        securityLabel.AutoSize = true;

        // The window.
        Controls.AddRange(new Control[] { applicationMenu, urlSuggestions });
        Put(this, DockStyle.Fill, 0, browserArea);
        // The sidebar is wide enough for the social dashboard's tab control (the Twitter panel's frame), which grows with the font.
        Put(this, DockStyle.Right, Math.Max(260, EBApp.tabControl1.Right + 8), bookmarksPanel);
        Put(this, DockStyle.Bottom, 120, shelfPane);
        Put(this, DockStyle.Bottom, 56, bubbleBar1);
        Put(this, DockStyle.Bottom, 3, dockSeparator);
        Put(this, DockStyle.Bottom, 20, status);
        Put(this, DockStyle.Top, 34, toolbar);
        foreach (var f in typeof(MainForm).GetFields(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance))
        {
            if (f.GetValue(this) is Control c) c.Name = f.Name;
            else if (f.GetValue(this) is ToolStripItem t) t.Name = f.Name;
        }
        ClientSize = new Size(1024, 700);
        KeyPreview = true;
        Name = "MainForm";
        Text = "Element Browser";
        Load += MainForm_Load;
        KeyDown += FullScreenShortcut;
        ResumeLayout(true);
        urlSuggestions.Location = new Point(addressPanel.Left, toolbar.Bottom);
    }
}
