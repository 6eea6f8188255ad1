/*
 * Handles the main browser window's menu, link, shelf and key events, driving nine browser
 * controls, Tab1Browser through Tab9Browser, plus a separate zoomBrowser used for printing and
 * saving. These handlers find the current tab through the Visible flags of the nine controls,
 * setting and reading them directly. Several commands, such as bookmarking, full screen and the
 * issue report, act on Tab1Browser whichever tab is shown. Other commands open new MainForm
 * windows, dialogs or tool forms. Values such as Theme, LiveTabs, ClassicTabs, Tab2Open and
 * Tab3Open come from Properties.Settings.Default. Many handlers catch every exception and show a
 * modal ErrorReport instead of letting it escape.
 */
using System;
using System.Diagnostics;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using WebKit;

namespace ElementBrowser;

public partial class MainForm : Form
{
    /// <summary>
    /// Loads about:config into Tab1Browser, whichever tab is visible. The address is written to
    /// AddressBar first, and the navigation then reads it back from there, so the bar and the page
    /// always agree.
    /// </summary>
    private void advancedSettingsEditorToolStripMenuItem_Click(object sender, System.EventArgs e)
    {
        try
        {
            // Setting AddressBar.Text here also raises AddressBar_TextChanged, so the suggestion
            // box appears with this text.
            AddressBar.Text = "about:config";
            Tab1Browser.Navigate(AddressBar.Text);
        }
        catch
        {
            ErrorReport errorReport = new ErrorReport();
            errorReport.ShowDialog();
        }
    }

    /// <summary>
    /// Works like the about:config handler, but loads about:plugins into Tab1Browser through the
    /// address bar.
    /// </summary>
    private void browserPluginsToolStripMenuItem_Click(object sender, System.EventArgs e)
    {
        try
        {
            AddressBar.Text = "about:plugins";
            Tab1Browser.Navigate(AddressBar.Text);
        }
        catch
        {
            ErrorReport errorReport = new ErrorReport();
            errorReport.ShowDialog();
        }
    }

    private void cutToolStripMenuItem_Click(object sender, System.EventArgs e)
    {
    }

    /// <summary>
    /// Shows Preferences as a modal dialog owned by this form and disposes it once the dialog
    /// closes.
    /// </summary>
    private void preferencesToolStripMenuItem_Click(object sender, System.EventArgs e)
    {
        try
        {
            Preferences preferences = new Preferences();
            // ShowDialog blocks until the user closes the dialog, so Dispose only runs afterwards.
            // If ShowDialog throws, Dispose is skipped and the error report appears.
            preferences.ShowDialog(this);
            preferences.Dispose();
        }
        catch
        {
            ErrorReport errorReport = new ErrorReport();
            errorReport.ShowDialog();
        }
    }

    /// <summary>
    /// Serves a page's request for a new window by building a complete second MainForm, with its
    /// own nine tabs, instead of a tab in this one.
    /// </summary>
    private void newWindow2(object sender, NewWindowRequestEventArgs e)
    {
        try
        {
            // This form keeps no reference to the new window, so closing either window leaves the
            // other open.
            MainForm mainForm = new MainForm();
            mainForm.Show();
            // The new window opens at the URL the page asked for.
            mainForm.Tab1Browser.Navigate(e.Url);
        }
        catch
        {
            ErrorReport errorReport = new ErrorReport();
            errorReport.ShowDialog();
        }
    }

    /// <summary>
    /// Loads the address bar text into zoomBrowser and opens that control's print dialog, so
    /// printing never uses the tab on screen. printToolStripMenuItem_Click does the same steps.
    /// </summary>
    private void toolStripMenuItem1_Click(object sender, System.EventArgs e)
    {
        try
        {
            zoomBrowser.Navigate(AddressBar.Text);
            zoomBrowser.ShowPrintDialog();
        }
        catch
        {
            ErrorReport errorReport = new ErrorReport();
            errorReport.ShowDialog();
        }
    }

    private void pnlShelfs_Paint(object sender, PaintEventArgs e)
    {
    }

    /// <summary>
    /// Starts shelfHideTimer and unchecks shelvesCheckBox in the same call. The checkbox changes at
    /// once, not on a later timer tick.
    /// </summary>
    private void linkLabel2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        try
        {
            shelfHideTimer.Enabled = true;
            shelvesCheckBox.Checked = false;
        }
        catch
        {
            ErrorReport errorReport = new ErrorReport();
            errorReport.ShowDialog();
        }
    }

    /// <summary>
    /// Toggles the shelf pane by enabling one of two timers, chosen by whether shelfPane is visible
    /// now.
    /// </summary>
    private void viewShelfsToolStripMenuItem_Click(object sender, System.EventArgs e)
    {
        if (shelfPane.Visible)
        {
            shelfHideTimer.Enabled = true;
        }
        else
        {
            shelfShowTimer.Enabled = true;
        }
        // Enabling a Windows Forms timer does not run its Tick handler during this call, so this
        // test reads shelfPane.Visible as it stood when the method began.
        if (shelfPane.Visible)
        {
            shelvesCheckBox.Checked = true;
        }
        else
        {
            shelvesCheckBox.Checked = false;
        }
    }

    private void pagePropertiesToolStripMenuItem_Click(object sender, System.EventArgs e)
    {
    }

    /// <summary>
    /// Saves the visible page by writing its captured text to a temporary HTML file, loading that
    /// file into zoomBrowser and opening zoomBrowser's Save As dialog. An exception at any step
    /// shows the error report.
    /// </summary>
    private void savePageAsToolStripMenuItem_Click(object sender, System.EventArgs e)
    {
        try
        {
            // The page text is read from the shown browser's DocumentText, not from zoomBrowser. The text is
            // written to a file whose name includes a new Guid, so repeated saves never collide.
            // That file is deleted after the Save As dialog returns.
            zoomBrowser.Navigate(AddressBar.Text);
            if (!Directory.Exists("C:\\Temp"))
            {
                Directory.CreateDirectory("C:\\Temp");
            }
            // The name is relative, so the file goes under VirtualStore in the working directory.
            // File.CreateText does not create folders, so a missing VirtualStore folder makes it
            // throw and the error report appears.
            string path = "VirtualStore/GarbageCollector" + Guid.NewGuid().ToString() + ".html";
            StreamWriter streamWriter = File.CreateText(path);
            // With ClassicTabs on, the text comes from selectedClassicTab.browser and the nine tab
            // controls are not consulted. Otherwise Array.Find returns the first visible control
            // in order, so if Tab2Browser and Tab5Browser were both visible, Tab2Browser's text is
            // saved. If none is visible, or selectedClassicTab is null, reading DocumentText
            // throws and the error report is shown.
            string documentText = (Properties.Settings.Default.ClassicTabs ? selectedClassicTab.browser : Array.Find(new[] { Tab1Browser, Tab2Browser, Tab3Browser, Tab4Browser, Tab5Browser, Tab6Browser, Tab7Browser, Tab8Browser, Tab9Browser }, b => b.Visible)).DocumentText;
            streamWriter.Write(documentText);
            streamWriter.Flush();
            streamWriter.Close();
            // zoomBrowser is sent to the temporary file so that the Save As dialog offers that
            // content.
            zoomBrowser.Navigate(path);
            zoomBrowser.ShowSaveAsDialog();
            // This puts back the captured text in zoomBrowser after the dialog has navigated zoomBrowser to the
            // temporary file.
            zoomBrowser.DocumentText = documentText;
            File.Delete(path);
        }
        catch
        {
            ErrorReport errorReport = new ErrorReport();
            errorReport.ShowDialog();
        }
    }

    /// <summary>
    /// Runs after hiddentrident finishes a navigation. Each completion opens a new, non-modal
    /// Viewcode window holding the raw document text, titled with the loaded URL. There is no try
    /// block, so exceptions here are not turned into the error report.
    /// </summary>
    public void hiddentrident_NavigateComplete(object sender, System.EventArgs e)
    {
        Viewcode viewcode = new Viewcode();
        viewcode.SourceBox.Text = hiddentrident.DocumentText;
        viewcode.Text = "Source of: " + hiddentrident.Url;
        viewcode.Show();
    }

    /// <summary>
    /// Loads the current address into zoomBrowser and opens its print dialog, the same steps as
    /// toolStripMenuItem1_Click.
    /// </summary>
    private void printToolStripMenuItem_Click(object sender, System.EventArgs e)
    {
        try
        {
            zoomBrowser.Navigate(AddressBar.Text);
            zoomBrowser.ShowPrintDialog();
        }
        catch
        {
            ErrorReport errorReport = new ErrorReport();
            errorReport.ShowDialog();
        }
    }

    /// <summary>
    /// Draws one fixed line of text in 35-point Arial at (10, 10) on the page graphics, then frees
    /// the font. HasMorePages is never set, so it keeps its default of false and a job using this
    /// handler ends after one page.
    /// </summary>
    private void document_PrintPage(object sender, PrintPageEventArgs e)
    {
        string s = "In document_PrintPage method.";
        System.Drawing.Font font = new System.Drawing.Font("Arial", 35f, System.Drawing.FontStyle.Regular);
        e.Graphics.DrawString(s, font, System.Drawing.Brushes.Black, 10f, 10f);
        font.Dispose();
    }

    private void pnlFind_Paint(object sender, PaintEventArgs e)
    {
    }

    private void linkLabel3_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
    }

    private void findInPageToolStripMenuItem_Click(object sender, System.EventArgs e)
    {
    }

    /// <summary>
    /// Starts a separate process, passing one argument string. If Process.Start cannot launch the
    /// file, it throws and the error report appears.
    /// </summary>
    private void javaScriptDebugConsoleToolStripMenuItem_Click(object sender, System.EventArgs e)
    {
        try
        {
            Process.Start("ElementKit.Framework.exe", "ElementBrowser.JavaScript.Debugger.dll");
        }
        catch
        {
            ErrorReport errorReport = new ErrorReport();
            errorReport.ShowDialog();
        }
    }

    /// <summary>
    /// Builds a KnownIssues dialog from Tab1Browser's title, URL and a screenshot of it, whichever
    /// tab is visible. If Tab1Browser.Url is null, ToString throws and the dialog is never shown.
    /// </summary>
    private void orToolStripMenuItem_Click(object sender, System.EventArgs e)
    {
        try
        {
            KnownIssues knownIssues = new KnownIssues();
            knownIssues.lblPageTitle.Text = Tab1Browser.DocumentTitle;
            knownIssues.URLBox.Text = Tab1Browser.Url.ToString();
            // DrawToBitmap captures Tab1Browser at its current client size. If the width or height is 0,
            // the Bitmap constructor throws and the error report is shown.
            System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(Tab1Browser.Width, Tab1Browser.Height);
            System.Drawing.Rectangle targetBounds = new System.Drawing.Rectangle(0, 0, Tab1Browser.Width, Tab1Browser.Height);
            Tab1Browser.DrawToBitmap(bitmap, targetBounds);
            System.Drawing.Image image = bitmap;
            // A second bitmap of the same size and pixel format receives a copy of the capture.
            // The copy is drawn with the high-speed settings below.
            System.Drawing.Image image2 = new System.Drawing.Bitmap(Tab1Browser.Width, Tab1Browser.Height, image.PixelFormat);
            System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(image2);
            graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighSpeed;
            graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
            graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Default;
            System.Drawing.Rectangle destRect = new System.Drawing.Rectangle(0, 0, Tab1Browser.Width, Tab1Browser.Height);
            // destRect matches the source size, so the capture is drawn 1:1. For example, an
            // 800×600 control yields an 800×600 copy with no scaling.
            graphics.DrawImage(image, destRect);
            graphics.Dispose();
            // image and bitmap are the same object. Disposing it leaves image2 intact, because
            // image2 already holds its own drawn pixels. image2 is passed to the dialog and is not
            // disposed here.
            image.Dispose();
            knownIssues.Screenshot.Image = image2;
            knownIssues.ShowDialog();
        }
        catch
        {
            ErrorReport errorReport = new ErrorReport();
            errorReport.ShowDialog();
        }
    }

    /// <summary>
    /// Opens a new private MainForm window. It shows privateBrowsingNotice on that window and
    /// changes the window title.
    /// </summary>
    private void toolStripMenuItem4_Click(object sender, System.EventArgs e)
    {
        try
        {
            MainForm mainForm = new MainForm();
            mainForm.Show();
            // The comparison is an exact, case-sensitive string match, so only the value "Yes"
            // loads about:privatebrowsing into the new window.
            if (ElementBrowser.Properties.Settings.Default.DockEnabled == "Yes")
            {
                // The inner empty catch discards a failed navigation, so the notice and the title
                // are still set on the new window.
                try
                {
                    mainForm.Tab1Browser.Navigate("about:privatebrowsing");
                }
                catch
                {
                }
            }
            // The notice stays up until the new window's button1_Click hides it and loads the
            // homepage.
            mainForm.privateBrowsingNotice.Show();
            mainForm.Text = "Element Browser (Private) -";
        }
        catch
        {
            ErrorReport errorReport = new ErrorReport();
            errorReport.ShowDialog();
        }
    }

    /// <summary>
    /// Opens a new MainForm window at a fixed address. A failed navigation is ignored by the inner
    /// catch, and the title is still changed.
    /// </summary>
    private void newEncryptedSurfingWindowToolStripMenuItem_Click(object sender, System.EventArgs e)
    {
        try
        {
            MainForm mainForm = new MainForm();
            mainForm.Show();
            try
            {
                mainForm.Tab1Browser.Navigate("http://surfing.example/start/cloak/");
            }
            catch
            {
            }
            mainForm.Text = "Element Browser (Encrypted Surfing) -";
        }
        catch
        {
            ErrorReport errorReport = new ErrorReport();
            errorReport.ShowDialog();
        }
    }

    /// <summary>
    /// Opens the scan form without waiting for it. This handler has no try block.
    /// </summary>
    private void scanForSpywareOnYourComputerToolStripMenuItem_Click(object sender, System.EventArgs e)
    {
        Kill_Brontok.ScanForMalware scanForMalware = new Kill_Brontok.ScanForMalware();
        scanForMalware.Show();
    }

    /// <summary>
    /// Clears historyList and visitedUrls only when the dialog returns OK. Cancel or closing the
    /// dialog leaves both lists as they were.
    /// </summary>
    private void clearPrivateDataToolStripMenuItem_Click(object sender, System.EventArgs e)
    {
        ClearPrivateData clearPrivateData = new ClearPrivateData();
        if (clearPrivateData.ShowDialog() == DialogResult.OK)
        {
            historyList.Items.Clear();
            visitedUrls.Items.Clear();
        }
    }

    /// <summary>
    /// Toggles bookmarksPanel and then selects the bookmarks page. The page is selected even when
    /// the panel has just been hidden.
    /// </summary>
    private void toolStripMenuItem6_Click(object sender, System.EventArgs e)
    {
        try
        {
            if (bookmarksPanel.Visible)
            {
                HideBookmarks();
            }
            else
            {
                ShowBookmarks();
            }
            sidebarTabs.SelectedTab = bookmarksTab;
        }
        catch
        {
            ErrorReport errorReport = new ErrorReport();
            errorReport.ShowDialog();
        }
    }

    /// <summary>
    /// Starts shelfShowTimer and then opens tab 2 through OpenTab2. newtab_LinkClicked calls
    /// OpenTab2 without starting the timer.
    /// </summary>
    private void toolStripMenuItem3_Click(object sender, System.EventArgs e)
    {
        try
        {
            shelfShowTimer.Enabled = true;
            OpenTab2();
        }
        catch
        {
            ErrorReport errorReport = new ErrorReport();
            errorReport.ShowDialog();
        }
    }

    /// <summary>
    /// Uses the same toggle as the bookmarks menu item on the shared bookmarksPanel, but selects
    /// the history page.
    /// </summary>
    private void toolStripMenuItem5_Click(object sender, System.EventArgs e)
    {
        try
        {
            if (bookmarksPanel.Visible)
            {
                HideBookmarks();
            }
            else
            {
                ShowBookmarks();
            }
            sidebarTabs.SelectedTab = historyTab;
        }
        catch
        {
            ErrorReport errorReport = new ErrorReport();
            errorReport.ShowDialog();
        }
    }

    /// <summary>
    /// Opens the help file by a name relative to the working directory. A launch failure shows the
    /// error report.
    /// </summary>
    private void helpToolStripMenuItem_Click(object sender, System.EventArgs e)
    {
        try
        {
            Process.Start("Element Browser Help.chm");
        }
        catch
        {
            ErrorReport errorReport = new ErrorReport();
            errorReport.ShowDialog();
        }
    }

    private void importOrExportToolStripMenuItem_Click(object sender, System.EventArgs e)
    {
    }

    /// <summary>
    /// TextChanged also fires when code here assigns AddressBar.Text, for example for about:config
    /// or the homepage, so those assignments also show urlSuggestions.
    /// </summary>
    private void AddressBar_TextChanged(object sender, System.EventArgs e)
    {
        urlSuggestions.Visible = true;
        // Each text change shows urlSuggestions and copies the address text into it.
        urlSuggestions.SearchText.Text = AddressBar.Text;
    }

    /// <summary>
    /// Hovering over pnlTab1 changes Shelf1's background, not pnlTab1's. The path is built from the
    /// Theme setting, so a theme folder without HoverTab.png makes Image.FromFile throw and shows
    /// the error report on every hover.
    /// </summary>
    private void pnlTab1_MouseEnter(object sender, System.EventArgs e)
    {
        try
        {
            Shelf1.BackgroundImage = System.Drawing.Image.FromFile("VirtualStore/Themes/" + ElementBrowser.Properties.Settings.Default.Theme + "/HoverTab.png");
        }
        catch
        {
            ErrorReport errorReport = new ErrorReport();
            errorReport.ShowDialog();
        }
    }

    /// <summary>
    /// Makes tab 1 the shown tab. It animates Tab1Browser's window first, then sets the nine
    /// Visible flags inside a try block.
    /// </summary>
    private void Shelf1_Click(object sender, System.EventArgs e)
    {
        // slideAnimation is a field, so this value stays true after the call for any other code
        // that reads it.
        slideAnimation = true;
        // AnimateWindow takes its flags as a bit mask; the bits in AW_ACTIVATE are OR'd with 262145 when
        // slideAnimation is true, otherwise with 524288. slideAnimation is set to true just above, so only 262145 is
        // ever used here. The animation runs for 200 ms on the handle of the control being shown.
        AnimateWindow(Tab1Browser.Handle, 200, AW_ACTIVATE | (slideAnimation ? 262145 : 524288));
        try
        {
            // This step shows only Tab1Browser and hides the other eight browser controls. Each shelf
            // handler keeps this rule: exactly one of Tab1Browser, Tab2Browser and Tab3Browser through Tab9Browser is set
            // visible.
            Tab1Browser.Visible = true;
            Tab2Browser.Visible = false;
            Tab3Browser.Visible = false;
            Tab4Browser.Visible = false;
            Tab5Browser.Visible = false;
            Tab6Browser.Visible = false;
            Tab7Browser.Visible = false;
            Tab8Browser.Visible = false;
            Tab9Browser.Visible = false;
        }
        catch
        {
            ErrorReport errorReport = new ErrorReport();
            errorReport.ShowDialog();
        }
    }

    /// <summary>
    /// Loads the bookmark that is selected in bookmarksTree. The URL is read from
    /// bookmarksTree.SelectedUrl; the event arguments are not used. If no tab control is visible
    /// and LiveTabs is off, nothing navigates.
    /// </summary>
    private void FavClicked(object sender, DigeratiTech.Windows.Forms.UrlClickEventArgs e)
    {
        try
        {
            // The URL goes to the first visible control in this order, from Tab1Browser to Tab9Browser.
            if (Tab1Browser.Visible)
            {
                Tab1Browser.Navigate(bookmarksTree.SelectedUrl);
            }
            else if (Tab2Browser.Visible)
            {
                Tab2Browser.Navigate(bookmarksTree.SelectedUrl);
            }
            else if (Tab3Browser.Visible)
            {
                Tab3Browser.Navigate(bookmarksTree.SelectedUrl);
            }
            else if (Tab4Browser.Visible)
            {
                Tab4Browser.Navigate(bookmarksTree.SelectedUrl);
            }
            else if (Tab5Browser.Visible)
            {
                Tab5Browser.Navigate(bookmarksTree.SelectedUrl);
            }
            else if (Tab6Browser.Visible)
            {
                Tab6Browser.Navigate(bookmarksTree.SelectedUrl);
            }
            else if (Tab7Browser.Visible)
            {
                Tab7Browser.Navigate(bookmarksTree.SelectedUrl);
            }
            else if (Tab8Browser.Visible)
            {
                Tab8Browser.Navigate(bookmarksTree.SelectedUrl);
            }
            else if (Tab9Browser.Visible)
            {
                Tab9Browser.Navigate(bookmarksTree.SelectedUrl);
            }
            // When LiveTabs is on, selectedClassicTab.browser (once a classic tab is selected) also loads the bookmark. This happens whether or not
            // a tab above took it.
            if (ElementBrowser.Properties.Settings.Default.LiveTabs)
            {
                selectedClassicTab?.browser.Navigate(bookmarksTree.SelectedUrl);
            }
        }
        catch
        {
            ErrorReport errorReport = new ErrorReport();
            errorReport.ShowDialog();
        }
    }

    /// <summary>
    /// Starts an in-place rename on bookmarksTree. Any exception it throws is shown as the error
    /// report.
    /// </summary>
    private void renameSelectedBookmarkToolStripMenuItem_Click(object sender, System.EventArgs e)
    {
        try
        {
            bookmarksTree.StartRename();
        }
        catch
        {
            ErrorReport errorReport = new ErrorReport();
            errorReport.ShowDialog();
        }
    }

    /// <summary>
    /// Rebuilds the bookmark tree by calling LoadFavorites again.
    /// </summary>
    private void reloadBookmarksToolStripMenuItem_Click(object sender, System.EventArgs e)
    {
        try
        {
            bookmarksTree.LoadFavorites();
        }
        catch
        {
            ErrorReport errorReport = new ErrorReport();
            errorReport.ShowDialog();
        }
    }

    /// <summary>
    /// Calls DeleteFromFavorites on bookmarksTree. Any exception it throws shows the error report.
    /// </summary>
    private void toolStripMenuItem7_Click(object sender, System.EventArgs e)
    {
        try
        {
            bookmarksTree.DeleteFromFavorites();
        }
        catch
        {
            ErrorReport errorReport = new ErrorReport();
            errorReport.ShowDialog();
        }
    }

    private void createNewFolderToolStripMenuItem_Click(object sender, System.EventArgs e)
    {
    }

    /// <summary>
    /// Adds Tab1Browser's title and URL to bookmarksTree, whichever tab is visible. It then mirrors
    /// the VirtualStore\Bookmarks folder into the user's Favorites folder and reloads the tree.
    /// </summary>
    private void addCurrentPageToBookmarksToolStripMenuItem_Click(object sender, System.EventArgs e)
    {
        try
        {
            bookmarksTree.AddToFavorites(Tab1Browser.DocumentTitle, Tab1Browser.Url.ToString());
            Environment.GetFolderPath(Environment.SpecialFolder.Favorites);
            Environment.SpecialFolder folder = Environment.SpecialFolder.Favorites;
            // The target is the profile path plus "Favorites". A profile folder P gives
            // P\Favorites.
            string folderPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Favorites");
            // The relative bookmark store is copied into the user's Favorites folder, and then the
            // list is reloaded. Any failure in this method shows the error report.
            DirectoryInfo diSource = new DirectoryInfo("VirtualStore\\Bookmarks");
            DirectoryInfo target = new DirectoryInfo(folderPath);
            CreateAll(diSource, target);
            bookmarksTree.LoadFavorites();
        }
        catch
        {
            ErrorReport errorReport = new ErrorReport();
            errorReport.ShowDialog();
        }
    }

    /// <summary>
    /// Copies a folder tree recursively. It creates target when needed, copies each top-level file,
    /// then recurses into each subfolder. For example, Bookmarks\Work\f ends up at
    /// Favorites\Work\f.
    /// </summary>
    private static void CreateAll(DirectoryInfo diSource, DirectoryInfo target)
    {
        if (!target.Exists)
        {
            target.Create();
        }
        FileInfo[] files = diSource.GetFiles();
        foreach (FileInfo fileInfo in files)
        {
            try
            {
                // CopyTo without an overwrite flag throws when the destination file exists. The
                // empty catch skips that file, so an existing copy in Favorites is never replaced.
                fileInfo.CopyTo(System.IO.Path.Combine(target.FullName, fileInfo.Name));
            }
            catch
            {
            }
        }
        // Errors from listing folders are not caught here, so they travel up to the caller's
        // catch.
        DirectoryInfo[] directories = diSource.GetDirectories();
        foreach (DirectoryInfo directoryInfo in directories)
        {
            string path = System.IO.Path.Combine(target.FullName, directoryInfo.Name);
            CreateAll(directoryInfo, new DirectoryInfo(path));
        }
    }

    private void Tab2Browser_Enter(object sender, System.EventArgs e)
    {
    }

    /// <summary>
    /// Only hides the bookmarks panel; it does not toggle like the menu items do.
    /// </summary>
    private void toolStripButton1_Click(object sender, System.EventArgs e)
    {
        HideBookmarks();
    }

    private void importExportToolStripMenuItem_Click(object sender, System.EventArgs e)
    {
    }

    /// <summary>
    /// Hides the private-browsing notice and loads the homepage into Tab1Browser. The whole file
    /// content, including any trailing line break, becomes the address text.
    /// </summary>
    private void button1_Click(object sender, System.EventArgs e)
    {
        try
        {
            privateBrowsingNotice.Hide();
            AddressBar.Text = File.ReadAllText("VirtualStore\\Pref\\Homepage.pref");
            Tab1Browser.Navigate(AddressBar.Text);
        }
        catch
        {
            ErrorReport errorReport = new ErrorReport();
            errorReport.ShowDialog();
        }
    }

    private void copyToolStripMenuItem_Click(object sender, System.EventArgs e)
    {
    }

    private void pasteToolStripMenuItem_Click(object sender, System.EventArgs e)
    {
    }

    /// <summary>
    /// Opens FullScreenBrowser modally at Tab1Browser's URL. Here every exception is swallowed
    /// without the error report, so a null Url or a failed load simply does nothing.
    /// </summary>
    private void fullScreenToolStripMenuItem_Click(object sender, System.EventArgs e)
    {
        try
        {
            FullScreenBrowser fullScreenBrowser = new FullScreenBrowser();
            fullScreenBrowser.FullScreenAx.Navigate(Tab1Browser.Url.ToString());
            fullScreenBrowser.Visible = false;
            fullScreenBrowser.ShowDialog();
        }
        catch
        {
        }
    }

    private void cboURL3_TextChanged(object sender, System.EventArgs e)
    {
    }

    private void downloadsToolStripMenuItem_Click(object sender, System.EventArgs e)
    {
    }

    /// <summary>
    /// Handles F11 only; other keys pass through untouched. Handled and SuppressKeyPress are set
    /// before the modal dialog opens, so the key press does not also reach the focused control.
    /// </summary>
    private void FullScreenShortcut(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == System.Windows.Forms.Keys.F11)
        {
            try
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                FullScreenBrowser fullScreenBrowser = new FullScreenBrowser();
                fullScreenBrowser.FullScreenAx.Navigate(Tab1Browser.Url.ToString());
                fullScreenBrowser.Visible = false;
                fullScreenBrowser.ShowDialog();
            }
            catch
            {
            }
        }
    }

    /// <summary>
    /// Shows one fixed message box and reads nothing from sender or e, so no error details reach
    /// the user.
    /// </summary>
    protected void Application_Error(object sender, EventArgs e)
    {
        MessageBox.Show("Element Browser experienced an error.");
    }

    /// <summary>
    /// Makes tab 2 the shown tab. Unlike Shelf1_Click, it has no try block, so an exception here is
    /// not turned into the error report.
    /// </summary>
    private void Shelf2_Click(object sender, System.EventArgs e)
    {
        slideAnimation = true;
        // This uses the same flag mask as Shelf1_Click. slideAnimation was set to true just above, so
        // 262145 is the value OR'd in.
        AnimateWindow(Tab2Browser.Handle, 200, AW_ACTIVATE | (slideAnimation ? 262145 : 524288));
        Tab1Browser.Visible = false;
        Tab2Browser.Visible = true;
        Tab3Browser.Visible = false;
        Tab4Browser.Visible = false;
        Tab5Browser.Visible = false;
        Tab6Browser.Visible = false;
        Tab7Browser.Visible = false;
        Tab8Browser.Visible = false;
        Tab9Browser.Visible = false;
    }

    /// <summary>
    /// Each hover over Shelf1 loads ShelfHover.bmp from the current theme folder. MouseLeave loads
    /// shelftabbg.png back, and a missing file in either case shows the error report.
    /// </summary>
    private void Shelf1_MouseEnter(object sender, System.EventArgs e)
    {
        try
        {
            Shelf1.BackgroundImage = System.Drawing.Image.FromFile("VirtualStore/Themes/" + ElementBrowser.Properties.Settings.Default.Theme + "/ShelfHover.bmp");
        }
        catch
        {
            ErrorReport errorReport = new ErrorReport();
            errorReport.ShowDialog();
        }
    }

    private void Shelf1_MouseLeave(object sender, System.EventArgs e)
    {
        try
        {
            Shelf1.BackgroundImage = System.Drawing.Image.FromFile("VirtualStore/Themes/" + ElementBrowser.Properties.Settings.Default.Theme + "/shelftabbg.png");
        }
        catch
        {
            ErrorReport errorReport = new ErrorReport();
            errorReport.ShowDialog();
        }
    }

    /// <summary>
    /// Shelf2 uses the same pair of theme images and the same error handling as Shelf1.
    /// </summary>
    private void Shelf2_MouseEnter(object sender, System.EventArgs e)
    {
        try
        {
            Shelf2.BackgroundImage = System.Drawing.Image.FromFile("VirtualStore/Themes/" + ElementBrowser.Properties.Settings.Default.Theme + "/ShelfHover.bmp");
        }
        catch
        {
            ErrorReport errorReport = new ErrorReport();
            errorReport.ShowDialog();
        }
    }

    private void Shelf2_MouseLeave(object sender, System.EventArgs e)
    {
        try
        {
            Shelf2.BackgroundImage = System.Drawing.Image.FromFile("VirtualStore/Themes/" + ElementBrowser.Properties.Settings.Default.Theme + "/shelftabbg.png");
        }
        catch
        {
            ErrorReport errorReport = new ErrorReport();
            errorReport.ShowDialog();
        }
    }

    private void PrivateNotice_Paint(object sender, PaintEventArgs e)
    {
    }

    private void Shelf1Label_TextChanged(object sender, System.EventArgs e)
    {
    }

    private void Tab2Close_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        // The tab is cleared to about:blank before it is hidden, so no page in it keeps loading.
        // Tab1Browser is then shown as the remaining tab, and every later tab's controls are hidden too.
        Tab2Browser.Navigate("about:blank");
        Tab2Browser.Hide();
        Tab2Button.Visible = false;
        Shelf2.Visible = false;
        Tab2Indicator.Visible = false;
        Tab1Browser.Show();
        Tab2Container.Hide();
        Tab3Browser.Hide();
        Tab3Button.Visible = false;
        Shelf3.Visible = false;
        Tab3Indicator.Visible = false;
        Tab3Container.Hide();
        Tab4Browser.Hide();
        Tab4Button.Visible = false;
        Shelf4.Visible = false;
        Tab4Indicator.Visible = false;
        Tab4Container.Hide();
        Tab5Browser.Hide();
        Tab5Button.Visible = false;
        Shelf5.Visible = false;
        Tab5Indicator.Visible = false;
        Tab5Container.Hide();
        Tab6Browser.Hide();
        Tab6Button.Visible = false;
        Shelf6.Visible = false;
        Tab6Indicator.Visible = false;
        Tab6Container.Hide();
        Tab7Browser.Hide();
        Tab7Button.Visible = false;
        Shelf7.Visible = false;
        Tab7Indicator.Visible = false;
        Tab7Container.Hide();
        Tab8Browser.Hide();
        Tab8Button.Visible = false;
        Shelf8.Visible = false;
        Tab8Indicator.Visible = false;
        Tab8Container.Hide();
        Tab9Browser.Hide();
        Tab9Button.Visible = false;
        Shelf9.Visible = false;
        Tab9Indicator.Visible = false;
        Tab9Container.Hide();
        // Tab2Open is set to false and Save writes it out, so the closed state is kept for later
        // runs.
        ElementBrowser.Properties.Settings.Default.Tab2Open = false;
        ElementBrowser.Properties.Settings.Default.Save();
    }

    /// <summary>
    /// Resets tab 1 and hides tabs 2 to 9. Unlike Tab2Close_LinkClicked, this handler changes no
    /// settings.
    /// </summary>
    private void Tab1Close_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        Tab1Browser.Navigate("about:blank");
        Tab2Browser.Hide();
        Tab2Button.Visible = false;
        Shelf2.Visible = false;
        Tab2Indicator.Visible = false;
        // Tab 1 is cleared to about:blank and stays shown as the remaining tab; every later tab is hidden.
        Tab1Browser.Show();
        Tab2Container.Hide();
        Tab3Browser.Hide();
        Tab3Button.Visible = false;
        Shelf3.Visible = false;
        Tab3Indicator.Visible = false;
        Tab3Container.Hide();
        Tab4Browser.Hide();
        Tab4Button.Visible = false;
        Shelf4.Visible = false;
        Tab4Indicator.Visible = false;
        Tab4Container.Hide();
        Tab5Browser.Hide();
        Tab5Button.Visible = false;
        Shelf5.Visible = false;
        Tab5Indicator.Visible = false;
        Tab5Container.Hide();
        Tab6Browser.Hide();
        Tab6Button.Visible = false;
        Shelf6.Visible = false;
        Tab6Indicator.Visible = false;
        Tab6Container.Hide();
        Tab7Browser.Hide();
        Tab7Button.Visible = false;
        Shelf7.Visible = false;
        Tab7Indicator.Visible = false;
        Tab7Container.Hide();
        Tab8Browser.Hide();
        Tab8Button.Visible = false;
        Shelf8.Visible = false;
        Tab8Indicator.Visible = false;
        Tab8Container.Hide();
        Tab9Browser.Hide();
        Tab9Button.Visible = false;
        Shelf9.Visible = false;
        Tab9Indicator.Visible = false;
        Tab9Container.Hide();
    }

    /// <summary>
    /// Closes only tab 2 and hides shelfPane. Tabs 3 to 9 are left as they are, and the Tab2Open
    /// setting is not changed.
    /// </summary>
    private void closeTabToolStripMenuItem_Click(object sender, System.EventArgs e)
    {
        Tab2Browser.Navigate("about:blank");
        Tab2Browser.Hide();
        Tab2Button.Visible = false;
        Shelf2.Visible = false;
        Tab2Indicator.Visible = false;
        Tab1Browser.Show();
        Tab2Container.Hide();
        shelfPane.Hide();
    }

    /// <summary>
    /// Uses the same add, copy and reload sequence as
    /// addCurrentPageToBookmarksToolStripMenuItem_Click, taking Tab1Browser's page whichever tab is
    /// visible.
    /// </summary>
    private void bookmarkThisTabToolStripMenuItem_Click(object sender, System.EventArgs e)
    {
        try
        {
            bookmarksTree.AddToFavorites(Tab1Browser.DocumentTitle, Tab1Browser.Url.ToString());
            // As in the menu handler above, a failure while adding, copying or reloading shows
            // the error report.
            Environment.GetFolderPath(Environment.SpecialFolder.Favorites);
            Environment.SpecialFolder folder = Environment.SpecialFolder.Favorites;
            string folderPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Favorites");
            DirectoryInfo diSource = new DirectoryInfo("VirtualStore\\Bookmarks");
            DirectoryInfo target = new DirectoryInfo(folderPath);
            CreateAll(diSource, target);
            bookmarksTree.LoadFavorites();
        }
        catch
        {
            ErrorReport errorReport = new ErrorReport();
            errorReport.ShowDialog();
        }
    }

    /// <summary>
    /// Tab1Browser is tested last here, while FavClicked tests it first. If Tab1Browser and
    /// Tab3Browser are both visible, a reload refreshes Tab3Browser but a bookmark click loads into
    /// Tab1Browser.
    /// </summary>
    private void reloadTabToolStripMenuItem_Click(object sender, System.EventArgs e)
    {
        // The visible tab reloads. If none of Tab2Browser and Tab3Browser through Tab9Browser is visible, Tab1Browser is the
        // tab that reloads.
        if (Tab2Browser.Visible)
        {
            Tab2Browser.Refresh();
        }
        else if (Tab3Browser.Visible)
        {
            Tab3Browser.Refresh();
        }
        else if (Tab4Browser.Visible)
        {
            Tab4Browser.Refresh();
        }
        else if (Tab5Browser.Visible)
        {
            Tab5Browser.Refresh();
        }
        else if (Tab6Browser.Visible)
        {
            Tab6Browser.Refresh();
        }
        else if (Tab7Browser.Visible)
        {
            Tab7Browser.Refresh();
        }
        else if (Tab8Browser.Visible)
        {
            Tab8Browser.Refresh();
        }
        else if (Tab9Browser.Visible)
        {
            Tab9Browser.Refresh();
        }
        else
        {
            Tab1Browser.Refresh();
        }
    }

    private void newTabToolStripMenuItem_Click(object sender, System.EventArgs e)
    {
    }

    /// <summary>
    /// Only starts shelfHideTimer; shelvesCheckBox is left as it is, unlike linkLabel2_LinkClicked.
    /// </summary>
    private void closeShelfPaneToolStripMenuItem_Click(object sender, System.EventArgs e)
    {
        shelfHideTimer.Enabled = true;
    }

    /// <summary>
    /// Opens tab 2 through OpenTab2 without starting shelfShowTimer.
    /// </summary>
    private void newtab_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        OpenTab2();
    }

    private void DoNothing()
    {
    }

    private void Shelf3_Click(object sender, System.EventArgs e)
    {
        slideAnimation = true;
        // This uses the same flag mask as the other shelf clicks. The call animates Tab3Browser before its
        // Visible flag is set below.
        AnimateWindow(Tab3Browser.Handle, 200, AW_ACTIVATE | (slideAnimation ? 262145 : 524288));
        Tab1Browser.Visible = false;
        Tab2Browser.Visible = false;
        Tab3Browser.Visible = true;
        Tab4Browser.Visible = false;
        Tab5Browser.Visible = false;
        Tab6Browser.Visible = false;
        Tab7Browser.Visible = false;
        Tab8Browser.Visible = false;
        Tab9Browser.Visible = false;
    }

    /// <summary>
    /// Closes tab 3, shows Tab2Browser and hides tabs 3 to 9, then updates two settings.
    /// </summary>
    private void Tab3Close_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        Tab3Browser.Navigate("about:blank");
        Tab3Browser.Hide();
        Tab3Button.Visible = false;
        Shelf3.Visible = false;
        Tab3Indicator.Visible = false;
        // Tab2Browser is shown here as the remaining tab, as the close link of tab 2 shows Tab1Browser.
        Tab2Browser.Show();
        Tab3Container.Hide();
        Tab3Browser.Hide();
        Tab3Button.Visible = false;
        Shelf3.Visible = false;
        Tab3Indicator.Visible = false;
        Tab3Container.Hide();
        Tab4Browser.Hide();
        Tab4Button.Visible = false;
        Shelf4.Visible = false;
        Tab4Indicator.Visible = false;
        Tab4Container.Hide();
        Tab5Browser.Hide();
        Tab5Button.Visible = false;
        Shelf5.Visible = false;
        Tab5Indicator.Visible = false;
        Tab5Container.Hide();
        Tab6Browser.Hide();
        Tab6Button.Visible = false;
        Shelf6.Visible = false;
        Tab6Indicator.Visible = false;
        Tab6Container.Hide();
        Tab7Browser.Hide();
        Tab7Button.Visible = false;
        Shelf7.Visible = false;
        Tab7Indicator.Visible = false;
        Tab7Container.Hide();
        Tab8Browser.Hide();
        Tab8Button.Visible = false;
        Shelf8.Visible = false;
        Tab8Indicator.Visible = false;
        Tab8Container.Hide();
        Tab9Browser.Hide();
        Tab9Button.Visible = false;
        Shelf9.Visible = false;
        Tab9Indicator.Visible = false;
        Tab9Container.Hide();
        // Each setting change is followed by its own Save, so Tab3Open is written out even if the
        // next step fails.
        ElementBrowser.Properties.Settings.Default.Tab3Open = false;
        ElementBrowser.Properties.Settings.Default.Save();
        // LastSpawnedTab holds a string, and "2" is stored here.
        ElementBrowser.Properties.Settings.Default.LastSpawnedTab = "2";
        ElementBrowser.Properties.Settings.Default.Save();
    }

    /// <summary>
    /// Makes the same control changes as Tab3Close_LinkClicked, but it leaves Tab3Open and
    /// LastSpawnedTab untouched.
    /// </summary>
    private void Tab2CloseFromTab3_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        Tab3Browser.Navigate("about:blank");
        Tab3Browser.Hide();
        Tab3Button.Visible = false;
        Shelf3.Visible = false;
        Tab3Indicator.Visible = false;
        Tab2Browser.Show();
        Tab3Container.Hide();
        Tab3Browser.Hide();
        Tab3Button.Visible = false;
        Shelf3.Visible = false;
        Tab3Indicator.Visible = false;
        Tab3Container.Hide();
        Tab4Browser.Hide();
        Tab4Button.Visible = false;
        Shelf4.Visible = false;
        Tab4Indicator.Visible = false;
        Tab4Container.Hide();
        Tab5Browser.Hide();
        Tab5Button.Visible = false;
        Shelf5.Visible = false;
        Tab5Indicator.Visible = false;
        Tab5Container.Hide();
        Tab6Browser.Hide();
        Tab6Button.Visible = false;
        Shelf6.Visible = false;
        Tab6Indicator.Visible = false;
        Tab6Container.Hide();
        Tab7Browser.Hide();
        Tab7Button.Visible = false;
        Shelf7.Visible = false;
        Tab7Indicator.Visible = false;
        Tab7Container.Hide();
        Tab8Browser.Hide();
        Tab8Button.Visible = false;
        Shelf8.Visible = false;
        Tab8Indicator.Visible = false;
        Tab8Container.Hide();
        Tab9Browser.Hide();
        Tab9Button.Visible = false;
        Shelf9.Visible = false;
        Tab9Indicator.Visible = false;
        Tab9Container.Hide();
    }

    /// <summary>
    /// These Shelf3 hover handlers have no try block. A missing theme image throws out of the mouse
    /// event instead of showing the error report.
    /// </summary>
    private void Shelf3_MouseEnter(object sender, System.EventArgs e)
    {
        Shelf3.BackgroundImage = System.Drawing.Image.FromFile("VirtualStore/Themes/" + ElementBrowser.Properties.Settings.Default.Theme + "/ShelfHover.bmp");
    }

    private void Shelf3_MouseLeave(object sender, System.EventArgs e)
    {
        Shelf3.BackgroundImage = System.Drawing.Image.FromFile("VirtualStore/Themes/" + ElementBrowser.Properties.Settings.Default.Theme + "/shelftabbg.png");
    }

    /// <summary>
    /// Opens tab 2 by hand: it shows tab 2's button, shelf, indicator and browser, and hides only
    /// Tab1Browser. Tabs 3 to 9 keep their visibility.
    /// </summary>
    private void linkLabel4_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        try
        {
            Tab2Button.Visible = true;
            Shelf2.Visible = true;
            Tab2Indicator.Visible = true;
            Tab1Browser.Visible = false;
            Tab2Browser.Visible = true;
            // This reads the same Homepage.pref as button1_Click. A missing file throws, and the
            // error report is shown.
            AddressBar.Text = File.ReadAllText("VirtualStore\\Pref\\Homepage.pref");
            Tab2Browser.Navigate(AddressBar.Text);
            shelvesCheckBox.Checked = true;
            Tab2Container.Show();
            qw.Show();
        }
        catch
        {
            ErrorReport errorReport = new ErrorReport();
            errorReport.ShowDialog();
        }
    }

    /// <summary>
    /// Shows tab 3 with the same visibility pattern as Shelf3_Click, but without the animation, and
    /// then closes tabPreviewPanel.
    /// </summary>
    private void pictureBox3_Click(object sender, System.EventArgs e)
    {
        Tab1Browser.Visible = false;
        Tab2Browser.Visible = false;
        Tab3Browser.Visible = true;
        Tab4Browser.Visible = false;
        Tab5Browser.Visible = false;
        Tab6Browser.Visible = false;
        Tab7Browser.Visible = false;
        Tab8Browser.Visible = false;
        Tab9Browser.Visible = false;
        tabPreviewPanel.Hide();
    }

    /// <summary>
    /// Closes tabPreviewPanel and leaves the tab visibility unchanged.
    /// </summary>
    private void button2_Click(object sender, System.EventArgs e)
    {
        tabPreviewPanel.Hide();
    }
}
