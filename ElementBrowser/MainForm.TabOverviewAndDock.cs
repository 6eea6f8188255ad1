/*
 * Runs the tab overview panel, closes and opens the fourth and later tabs, swaps shelf hover
 * images and sends dock buttons' URLs to the browsers. Opening the overview matches each tile's
 * visibility to its tab indicator, captures fresh thumbnails and titles for all nine browsers,
 * then animates the panel in. Clicking a tile makes that browser the only visible one through
 * ShowOnlyBrowser and animates the panel out. Each tab spans five controls (browser, button,
 * shelf, indicator, container), and the hide helpers clear all five, while tab four's open and
 * close paths also save Tab4Open and LastSpawnedTab to application settings. Dock buttons pass
 * their tooltip text to NavigateFromDock as the URL.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;

namespace ElementBrowser
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Tile 1's visibility is never changed here, while tiles 2 to 9 follow their indicators,
        /// so the overview lists a tab exactly when its indicator is visible.
        /// </summary>
        private void ExposeLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            HideMainMenu();

            // A tile's preview, title and frame always get the same value, so the three parts of
            // one tile appear or vanish together.
            Tab2ExposePreview.Visible = Tab2Indicator.Visible;
            Tab3ExposePreview.Visible = Tab3Indicator.Visible;
            Tab4ExposePreview.Visible = Tab4Indicator.Visible;
            Tab2ExposeTitle.Visible = Tab2Indicator.Visible;
            Tab3ExposeTitle.Visible = Tab3Indicator.Visible;
            Tab4ExposeTitle.Visible = Tab4Indicator.Visible;
            Tab2ExposeFrame.Visible = Tab2Indicator.Visible;
            Tab3ExposeFrame.Visible = Tab3Indicator.Visible;
            Tab4ExposeFrame.Visible = Tab4Indicator.Visible;

            Tab5ExposePreview.Visible = Tab5Indicator.Visible;
            Tab5ExposeTitle.Visible = Tab5Indicator.Visible;
            Tab5ExposeFrame.Visible = Tab5Indicator.Visible;

            Tab6ExposePreview.Visible = Tab6Indicator.Visible;
            Tab6ExposeTitle.Visible = Tab6Indicator.Visible;
            Tab6ExposeFrame.Visible = Tab6Indicator.Visible;

            Tab7ExposePreview.Visible = Tab7Indicator.Visible;
            Tab7ExposeTitle.Visible = Tab7Indicator.Visible;
            Tab7ExposeFrame.Visible = Tab7Indicator.Visible;

            Tab8ExposePreview.Visible = Tab8Indicator.Visible;
            Tab8ExposeTitle.Visible = Tab8Indicator.Visible;
            Tab8ExposeFrame.Visible = Tab8Indicator.Visible;

            Tab9ExposePreview.Visible = Tab9Indicator.Visible;
            Tab9ExposeTitle.Visible = Tab9Indicator.Visible;
            Tab9ExposeFrame.Visible = Tab9Indicator.Visible;

            // Thumbnails and titles are refreshed for all nine browsers, including hidden ones, so
            // every tile shows the current state even if its frame stays hidden. The pictures they
            // replace are shown nowhere else and are disposed once all nine are set.
            Image[] replaced =
            {
                Tab1ExposePreview.Image, Tab2ExposePreview.Image, Tab3ExposePreview.Image, Tab4ExposePreview.Image, Tab5ExposePreview.Image,
                Tab6ExposePreview.Image, Tab7ExposePreview.Image, Tab8ExposePreview.Image, Tab9ExposePreview.Image
            };
            Tab1ExposePreview.Image = CaptureThumbnail(Tab1Browser);
            Tab1ExposeTitle.Text = Tab1Browser.DocumentTitle;
            Tab2ExposePreview.Image = CaptureThumbnail(Tab2Browser);
            Tab2ExposeTitle.Text = Tab2Browser.DocumentTitle;
            Tab3ExposePreview.Image = CaptureThumbnail(Tab3Browser);
            Tab3ExposeTitle.Text = Tab3Browser.DocumentTitle;
            Tab4ExposePreview.Image = CaptureThumbnail(Tab4Browser);
            Tab4ExposeTitle.Text = Tab4Browser.DocumentTitle;
            Tab5ExposePreview.Image = CaptureThumbnail(Tab5Browser);
            Tab5ExposeTitle.Text = Tab5Browser.DocumentTitle;
            Tab6ExposePreview.Image = CaptureThumbnail(Tab6Browser);
            Tab6ExposeTitle.Text = Tab6Browser.DocumentTitle;
            Tab7ExposePreview.Image = CaptureThumbnail(Tab7Browser);
            Tab7ExposeTitle.Text = Tab7Browser.DocumentTitle;
            Tab8ExposePreview.Image = CaptureThumbnail(Tab8Browser);
            Tab8ExposeTitle.Text = Tab8Browser.DocumentTitle;
            Tab9ExposePreview.Image = CaptureThumbnail(Tab9Browser);
            Tab9ExposeTitle.Text = Tab9Browser.DocumentTitle;
            // Disposal comes only after every assignment, so no preview box holds a disposed image
            // at any point; a tile that never had an image gives a null entry, which the
            // null-conditional call skips.
            foreach (Image image in replaced)
            {
                image?.Dispose();
            }

            slideAnimation = true;
            AnimateWindow(ExposePanel.Handle, 100, AW_ACTIVATE | (slideAnimation ? 262146 : 524288));
            // Show follows the animation call, and Refresh repaints the panel at once so the tiles
            // draw with their new thumbnails instead of waiting for a later paint.
            ExposePanel.Show();
            ExposePanel.Refresh();
        }

        // Renders a browser at the size of the first tab and returns a copy of the picture.
        private Image CaptureThumbnail(Control browser)
        {
            // Every capture uses Tab1Browser's size rather than the captured browser's own, so all
            // thumbnails share one size, e.g. 800×600 for every tab when Tab1Browser is 800×600; a
            // zero width or height makes the Bitmap constructor throw ArgumentException.
            int width = Tab1Browser.Width;
            int height = Tab1Browser.Height;

            Bitmap snapshot = new Bitmap(width, height);
            browser.DrawToBitmap(snapshot, new Rectangle(0, 0, width, height));

            // The copy has the snapshot's size and pixel format and is drawn without scaling, so
            // it matches the snapshot; the snapshot is then disposed, and the caller owns the
            // returned image.
            Image thumbnail = new Bitmap(width, height, snapshot.PixelFormat);
            using (Graphics graphics = Graphics.FromImage(thumbnail))
            {
                graphics.CompositingQuality = CompositingQuality.HighSpeed;
                graphics.SmoothingMode = SmoothingMode.HighSpeed;
                graphics.InterpolationMode = InterpolationMode.Default;
                graphics.DrawImage(snapshot, new Rectangle(0, 0, width, height));
            }
            snapshot.Dispose();
            return thumbnail;
        }

        private void panel2_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// Tab 3 is blanked and hidden, then tabs 4 to 9 are hidden as well; browsers 4 to 9 keep
        /// their pages, and no settings are written here.
        /// </summary>
        private void CloseTab3FromTab4_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Tab3Browser.Navigate("about:blank");
            HideTab3();
            HideTabsFromFour();
        }

        /// <summary>
        /// Leaves the loaded page in place, so callers navigate to about:blank first when the page
        /// should be dropped.
        /// </summary>
        private void HideTab3()
        {
            Tab3Browser.Hide();
            Tab3Button.Visible = false;
            Shelf3.Visible = false;
            Tab3Indicator.Visible = false;
            Tab3Container.Hide();
        }

        /// <summary>
        /// Hides tabs 4 through 9 with the same five steps HideTab3 uses; since their indicators
        /// turn false, the next overview also hides tiles 4 to 9.
        /// </summary>
        private void HideTabsFromFour()
        {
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
        /// Closes tab 4 and every later tab, saves Tab4Open as false and moves LastSpawnedTab back
        /// to "3"; the pages in those browsers are not navigated away.
        /// </summary>
        private void Tab4Close_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            HideTabsFromFour();
            Properties.Settings.Default.Tab4Open = false;
            Properties.Settings.Default.Save();
            Properties.Settings.Default.LastSpawnedTab = "3";
            Properties.Settings.Default.Save();
        }

        private void NewTabFromTab4_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OpenTab4();
        }

        /// <summary>
        /// Makes tab 4 the visible tab: its button, shelf and indicator appear, the other eight
        /// browsers are hidden, and after navigation the settings record Tab4Open as true and
        /// LastSpawnedTab as "4".
        /// </summary>
        private void OpenTab4()
        {
            Tab4Button.Visible = true;
            Shelf4.Visible = true;
            Tab4Indicator.Visible = true;
            Tab1Browser.Visible = false;
            Tab2Browser.Visible = false;
            Tab3Browser.Visible = false;
            Tab5Browser.Visible = false;
            Tab6Browser.Visible = false;
            Tab7Browser.Visible = false;
            Tab8Browser.Visible = false;
            Tab9Browser.Visible = false;
            Tab4Browser.Visible = true;
            // The homepage path is relative to the working directory; if the file is missing,
            // ReadAllText throws before anything is navigated or saved, leaving only the earlier
            // visibility changes applied.
            AddressBar.Text = File.ReadAllText("VirtualStore\\Pref\\Homepage.pref");
            Tab4Browser.Navigate(AddressBar.Text);
            shelvesCheckBox.Checked = true;
            Tab4Container.Show();
            Properties.Settings.Default.Tab4Open = true;
            Properties.Settings.Default.LastSpawnedTab = "4";
            Properties.Settings.Default.Save();
        }

        private void Shelf4_Click(object sender, EventArgs e)
        {
            slideAnimation = true;
            // The browser's window is animated first, then ShowOnlyBrowser hides the other eight
            // browsers.
            AnimateWindow(Tab4Browser.Handle, 100, AW_ACTIVATE | (slideAnimation ? 262145 : 524288));
            ShowOnlyBrowser(Tab4Browser);
        }

        private void Shelf4_MouseEnter(object sender, EventArgs e)
        {
            // The hover image path is built from the Theme setting, and the image is loaded from
            // disk on every mouse enter; the image it replaces is disposed, which frees its file.
            Image replaced = Shelf4.BackgroundImage;
            Shelf4.BackgroundImage = Image.FromFile("VirtualStore/Themes/" + Properties.Settings.Default.Theme + "/ShelfHover.bmp");
            replaced?.Dispose();
        }

        private void Shelf4_MouseLeave(object sender, EventArgs e)
        {
            Image replaced = Shelf4.BackgroundImage;
            // For a Theme of "Dark" this loads VirtualStore/Themes/Dark/shelftabbg.png; if the
            // file is missing, Image.FromFile throws before the assignment, so the old image stays
            // set and is not disposed.
            Shelf4.BackgroundImage = Image.FromFile("VirtualStore/Themes/" + Properties.Settings.Default.Theme + "/shelftabbg.png");
            replaced?.Dispose();
        }

        private void ShowOnlyBrowser(Control browser)
        {
            // The argument is compared by reference against all nine browsers in one pass, so
            // exactly one stays visible; passing null or any other control hides all nine.
            Control[] browsers =
            {
                Tab1Browser, Tab2Browser, Tab3Browser, Tab4Browser, Tab5Browser,
                Tab6Browser, Tab7Browser, Tab8Browser, Tab9Browser
            };
            foreach (Control candidate in browsers)
            {
                candidate.Visible = candidate == browser;
            }
        }

        private void CloseExpose()
        {
            slideAnimation = true;
            // Closing animates for 200 ms, twice the 100 ms used to open, and Hide then sets the
            // panel's Visible state to match.
            AnimateWindow(ExposePanel.Handle, 200, AW_HIDE | (slideAnimation ? 262145 : 524288));
            ExposePanel.Hide();
        }

        private void Tab1Expose_Click(object sender, EventArgs e)
        {
            // The chosen browser is made visible before the overview closes, so it is already
            // shown as the panel slides away.
            ShowOnlyBrowser(Tab1Browser);
            CloseExpose();
        }

        private void Tab2Expose_Click(object sender, EventArgs e)
        {
            ShowOnlyBrowser(Tab2Browser);
            CloseExpose();
        }

        private void Tab4Expose_Click(object sender, EventArgs e)
        {
            ShowOnlyBrowser(Tab4Browser);
            CloseExpose();
        }

        private void Tab5Expose_Click(object sender, EventArgs e)
        {
            ShowOnlyBrowser(Tab5Browser);
            CloseExpose();
        }

        private void contextMenuStrip5_Opening(object sender, CancelEventArgs e)
        {
        }

        private void toolStripMenuItem8_Click(object sender, EventArgs e)
        {
            OpenTab4();
        }

        private void toolStripMenuItem11_Click(object sender, EventArgs e)
        {
            // Blanks and hides tab 4, then tab 3; unlike Tab4Close, tabs 5 to 9 are left as they
            // are and no settings are saved.
            Tab4Browser.Navigate("about:blank");
            Tab4Browser.Hide();
            Tab4Button.Visible = false;
            Shelf4.Visible = false;
            Tab4Indicator.Visible = false;
            Tab4Container.Hide();
            Tab3Browser.Navigate("about:blank");
            HideTab3();
        }

        private void toolStripMenuItem9_Click(object sender, EventArgs e)
        {
            Tab3Browser.Refresh();
        }

        private void toolStripMenuItem20_Click(object sender, EventArgs e)
        {
        }

        private void axProgressChange(object sender, WebBrowserNavigatingEventArgs e)
        {
            // Runs when any navigation starts, despite the name: the loading indicator appears and
            // the stop/refresh button switches to its stop image and tooltip.
            LoadingIndicator.Show();
            StopRefreshButton.Image = Properties.Resources.stopEB5;
            StopRefreshButton.Tooltip = "Stop";
        }

        private void webpageCompatiblityModeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Each click flips Visible once: if the compatibility browser was visible, the
            // normal-view message shows and it is then hidden; if it was hidden, it is shown,
            // loads the address bar's text, and the compatibility message follows.
            if (CompatibilityBrowser.Visible)
            {
                MessageBox.Show("The webpage is now running in normal view.", "Element Browser", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            if (!CompatibilityBrowser.Visible)
            {
                CompatibilityBrowser.Show();
            }
            else
            {
                CompatibilityBrowser.Hide();
            }
            if (CompatibilityBrowser.Visible)
            {
                CompatibilityBrowser.Navigate(AddressBar.Text);
                MessageBox.Show("Webpage is now running in compatiblity mode, however some features of Element Browser will not work while this mode is activated.", "Element Browser", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void Tab1ProgressChange(object sender, EventArgs e)
        {
            // Sets the same stop state as axProgressChange, for an event that passes plain
            // EventArgs.
            StopRefreshButton.Image = Properties.Resources.stopEB5;
            StopRefreshButton.Tooltip = "Stop";
            LoadingIndicator.Show();
        }

        private void NavigateFromDock(string url)
        {
            // Tab1Browser always receives the URL; with LiveTabs on, the selected classic tab's
            // browser gets it too, and the null-conditional call skips that step when no tab is
            // selected.
            Tab1Browser.Navigate(url);
            if (Properties.Settings.Default.LiveTabs)
            {
                selectedClassicTab?.browser.Navigate(url);
            }
        }

        private void bubbleButton1_Click(object sender, DevComponents.DotNetBar.ClickEventArgs e)
        {
            // Each dock button uses its tooltip text as the URL, so editing a tooltip changes
            // where the button leads.
            NavigateFromDock(bubbleButton1.TooltipText);
        }

        private void linkLabel6_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Only hides the bubble bar; the DockEnabled setting is left untouched, unlike the
            // menu command below.
            bubbleBar1.Hide();
        }

        private void bubbleButton3_Click(object sender, DevComponents.DotNetBar.ClickEventArgs e)
        {
            NavigateFromDock(bubbleButton3.TooltipText);
        }

        private void bubbleButton4_Click(object sender, DevComponents.DotNetBar.ClickEventArgs e)
        {
            NavigateFromDock(bubbleButton4.TooltipText);
        }

        private void bubbleButton5_Click(object sender, DevComponents.DotNetBar.ClickEventArgs e)
        {
            NavigateFromDock(bubbleButton5.TooltipText);
        }

        private void bubbleButton6_Click(object sender, DevComponents.DotNetBar.ClickEventArgs e)
        {
            NavigateFromDock(bubbleButton6.TooltipText);
        }

        private void bubbleButton9_Click(object sender, DevComponents.DotNetBar.ClickEventArgs e)
        {
            NavigateFromDock(bubbleButton9.TooltipText);
        }

        private void bubbleButton7_Click(object sender, DevComponents.DotNetBar.ClickEventArgs e)
        {
            NavigateFromDock(bubbleButton7.TooltipText);
        }

        private void bubbleButton10_Click(object sender, DevComponents.DotNetBar.ClickEventArgs e)
        {
            NavigateFromDock(bubbleButton10.TooltipText);
        }

        private void bubbleButton8_Click(object sender, DevComponents.DotNetBar.ClickEventArgs e)
        {
            NavigateFromDock(bubbleButton8.TooltipText);
        }

        private void bubbleButton11_Click(object sender, DevComponents.DotNetBar.ClickEventArgs e)
        {
        }

        private void bubbleButton11_Click_1(object sender, DevComponents.DotNetBar.ClickEventArgs e)
        {
            NavigateFromDock(bubbleButton11.TooltipText);
        }

        private void closeWebApplicationDockToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The setting is stored as the string "No" rather than a boolean, and it is saved
            // right away; the timer is only enabled here.
            dockTimer.Enabled = true;
            Properties.Settings.Default.DockEnabled = "No";
            Properties.Settings.Default.Save();
        }
    }
}
