/*
 * Starts the stored features when the form loads, and opens tabs 2 to 9 by showing their controls
 * and loading the home page read from VirtualStore\\Pref\\Homepage.pref. Opening a tab, or
 * following a link handed over through the ClikedURL label, picks a WebKit browser by its
 * visibility, so the visible browser stands for the current tab. Favicons come from an async
 * WebClient download, and file uploads go to the first tab's address. The timers are one-shot:
 * each shows or hides a panel, or restores the window, and then stops itself.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ElementBrowser
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Command id of the Tweet item added to the window's system menu at load; the new-window
        /// items use 0x100 and 0x101, so all three ids stay distinct.
        /// </summary>
        private const int tweetMenuId = 0x102;
        /// <summary>
        /// Set from SystemMenu.FromForm at load, and stays null when that call throws
        /// NoSystemMenuException.
        /// </summary>
        private SystemMenu systemMenu;

        [DllImport("user32.dll")]
        private static extern bool AnimateWindow(IntPtr hWnd, int time, int flags);

        private void HideMainMenu()
        {
            applicationMenu.Hide();
        }

        private void ShowBookmarks()
        {
            bookmarksPanel.Show();
        }

        private void HideBookmarks()
        {
            bookmarksPanel.Hide();
        }

        private void HideStatusBar()
        {
        }

        // Opens the home page in the first tab, and starts what the stored settings say was on: the dock, the live
        // thumbnails and the Twitter sign-in.
        private void StartStoredParts()
        {
            // The assignment sets the address bar and passes the same home-page text to Navigate.
            // The path is relative, so it resolves against the working directory, and a missing
            // file throws out of this method.
            Tab1Browser.Navigate(AddressBar.Text = File.ReadAllText("VirtualStore\\Pref\\Homepage.pref"));
            urlSuggestions.Hide();
            CreateDockItems();
            // DockEnabled is a string: only the exact value "Yes" shows the dock, and any other
            // text, empty included, hides it.
            bubbleBar1.Visible = Properties.Settings.Default.DockEnabled == "Yes";
            if (Properties.Settings.Default.LiveTabs)
            {
                // Started once here; RunWorkerAsync throws if the worker is already busy.
                liveThumbnailsWorker.RunWorkerAsync();
            }
            if (Properties.Settings.Default.TwitterAccount != "")
            {
                // Signs in through the shared EBApp.mainForm1, which need not be this form. A
                // blank stored account skips the sign-in.
                EBApp.mainForm1.LoginToTwitter();
            }
        }

        #region Tabs
        private void OpenTab2()
        {
            // Set before OpenTab so that the Save at its end also stores this flag; tabs 5 to 9
            // record no such flag.
            Properties.Settings.Default.Tab2Open = true;
            OpenTab("2", Tab2Button, Shelf2, Tab2Indicator, Tab2Browser, Tab2Container);
        }

        private void OpenTab3()
        {
            Properties.Settings.Default.Tab3Open = true;
            OpenTab("3", Tab3Button, Shelf3, Tab3Indicator, Tab3Browser, Tab3Container);
        }

        private void OpenTab5()
        {
            OpenTab("5", Tab5Button, Shelf5, Tab5Indicator, Tab5Browser, Tab5Container);
        }

        private void OpenTab6()
        {
            OpenTab("6", Tab6Button, Shelf6, Tab6Indicator, Tab6Browser, Tab6Container);
        }

        private void OpenTab7()
        {
            OpenTab("7", Tab7Button, Shelf7, Tab7Indicator, Tab7Browser, Tab7Container);
        }

        private void OpenTab8()
        {
            OpenTab("8", Tab8Button, Shelf8, Tab8Indicator, Tab8Browser, Tab8Container);
        }

        private void OpenTab9()
        {
            OpenTab("9", Tab9Button, Shelf9, Tab9Indicator, Tab9Browser, Tab9Container);
        }

        // The steps of OpenTab4, then the tab number is stored as the last spawned tab.
        private void OpenTab(string number, Control button, Control shelf, Control indicator, WebKit.WebKitBrowser browser, Control container)
        {
            button.Visible = true;
            shelf.Visible = true;
            indicator.Visible = true;
            ShowOnlyBrowser(browser);
            // The home page is read again on every open, so an edit to the pref file applies to
            // the next tab that opens.
            AddressBar.Text = File.ReadAllText("VirtualStore\\Pref\\Homepage.pref");
            browser.Navigate(AddressBar.Text);
            shelvesCheckBox.Checked = true;
            container.Show();
            // Stored as the tab's digit text, e.g. "7" for OpenTab7.
            Properties.Settings.Default.LastSpawnedTab = number;
            Properties.Settings.Default.Save();
        }
        #endregion

        private void GetFavIco()
        {
            try
            {
                var client = new System.Net.WebClient();
                client.DownloadDataCompleted += (s, e) =>
                {
                    try
                    {
                        // Reading e.Result throws when the download failed; the empty catch then
                        // keeps the previous icon.
                        favIcon.Image = new Icon(new MemoryStream(e.Result)).ToBitmap();
                    }
                    catch { }
                };
                // A rooted relative path replaces the whole path of the page address, e.g. a page
                // under /news/today gives /favicon.ico on the same host. Text that is not an
                // absolute URI throws UriFormatException, which the outer catch ignores.
                client.DownloadDataAsync(new Uri(new Uri(AddressBar.Text), "/favicon.ico"));
            }
            catch { }
        }

        private void UploadAFileToElementOne()
        {
            try
            {
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // The file is sent synchronously to the first tab's current address, so the UI
                    // waits until the upload finishes.
                    new System.Net.WebClient().UploadFile(Tab1Browser.Url, openFileDialog.FileName);
                }
            }
            catch
            {
                var f = new ErrorReport();
                f.ShowDialog();
            }
        }

        private void buttonX21_Click(object sender, EventArgs e)
        {
            hub.Show();
            hub.BringToFront();
        }

        // The Twitter panel hands a clicked link's address over in ClikedURL, as the hub does in ClickedURL: it loads
        // in the selected classic tab, or else in the first visible of the nine. The label is emptied once read, so
        // that the same link loads again when it is clicked again.
        private void ClikedURL_TextChanged(object sender, EventArgs e)
        {
            string url = EBApp.mainForm1.ClikedURL.Text;
            if (url == "")
            {
                return;
            }
            // Clearing the label raises TextChanged again with empty text, and the check above
            // turns that into an immediate return.
            EBApp.mainForm1.ClikedURL.Text = "";
            if (Properties.Settings.Default.ClassicTabs)
            {
                selectedClassicTab.browser.Navigate(url);
            }
            else
            {
                // Array.Find yields null when none of the nine browsers is visible, and the ?.
                // then drops the link.
                Array.Find(new[] { Tab1Browser, Tab2Browser, Tab3Browser, Tab4Browser, Tab5Browser, Tab6Browser, Tab7Browser, Tab8Browser, Tab9Browser }, b => b.Visible)?.Navigate(url);
            }
        }

        #region Timers
        private void shelfShowTimer_Tick(object sender, EventArgs e)
        {
            shelfPane.Show();
            // Each timer stops itself in its own tick, so one Start produces exactly one show or
            // hide.
            shelfShowTimer.Stop();
        }

        private void shelfHideTimer_Tick(object sender, EventArgs e)
        {
            shelfPane.Hide();
            shelfHideTimer.Stop();
        }

        private void dockShowTimer_Tick(object sender, EventArgs e)
        {
            bubbleBar1.Show();
            dockShowTimer.Stop();
        }

        private void dockTimer_Tick(object sender, EventArgs e)
        {
            bubbleBar1.Hide();
            dockTimer.Stop();
        }

        private void restoreTimer_Tick(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Normal;
            restoreTimer.Stop();
        }
        #endregion
    }
}
