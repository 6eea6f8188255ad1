/*
 * Runs MainForm's timers, menus and hub. A repeating tick keeps the dock separator and the
 * address-history drop-down styled and sized from current visibility and the HistoryItem settings.
 * CreateDockItems turns the twenty DockItem settings into dock buttons whose tooltips hold the
 * addresses Tab1Browser opens. DoRecentVisist puts the hub over the browser area and wires its
 * buttons, which send an address to the selected classic tab or to the first visible TabNBrowser.
 * CreateWebKitClassicTabs switches to classic tabs and keeps selectedClassicTab, which every
 * browser_ handler reads, pointing at the selected page, moving the event handlers over on each
 * change.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Security;
using System.Windows.Forms;
using System.IO;
using System.Web;
using System.Net.Mail;
using System.Drawing.Imaging;
using Microsoft.Win32;
using WebKitBrowserTest;
using ZoomBrowser; //zoom class
namespace ElementBrowser
{
    public partial class MainForm : Form //main browser class
    {
        /// <summary>
        /// On each tick of uiFixerTimer, every rule below is reapplied from the state at that
        /// moment. The separator and the drop-down's width, style and height therefore follow
        /// changes made elsewhere, without those places updating them, within one interval.
        /// </summary>
        private void UIFixer_Tick(object sender, EventArgs e)
        {
            // uiFixerTimer is set enabled from inside its own tick, so it keeps running.
            uiFixerTimer.Enabled = true;
            // The bubbleBar1 test below always runs after this one and overwrites dockSeparator.Visible, so
            // bubbleBar1 alone decides it.
            if (bookmarksPanel.Visible == true)
            {
                dockSeparator.Visible = false;
            }
            else
            {
                dockSeparator.Visible = true;
            }
            if (bubbleBar1.Visible == true)
            {
                dockSeparator.Visible = false;
            }
            else
            {
                dockSeparator.Visible = true;
            }
            // The drop-down tracks the width of addressPanel on every tick.
            urlSuggestions.Width = addressPanel.Width;
            // urlSuggestions is forced hidden while applicationMenu is visible, which also clears its border and
            // background below.
            if (applicationMenu.Visible == true)
            {
                urlSuggestions.Hide();
            }
            // The border and the panel colour below are two tests of the same visibility: shown
            // gives FixedSingle with LightGray, and hidden gives None with Transparent.
            if (urlSuggestions.Visible == true)
            {
                urlSuggestions.BorderStyle = BorderStyle.FixedSingle;
            }
            else
            {
                urlSuggestions.BorderStyle = BorderStyle.None;
            }
            if (urlSuggestions.Visible == true)
            {
                urlSuggestions.panel1.BackColor = Color.LightGray;
            }
            else
            {
                urlSuggestions.panel1.BackColor = Color.Transparent;
            }
            // The size is only recomputed while the history drop-down is hidden, so it never
            // changes size while open.
            if (urlSuggestions.Visible == false)
            {

                // These checks run from item 8 down and each one overwrites the last, so the
                // lowest-numbered empty entry sets the height. With items 1 to 5 filled and 6
                // empty, the checks for 8, 7 and 6 set 239, 215 and then 193. If all eight are
                // filled, the height stays as it was.
                if (Properties.Settings.Default.HistoryItem8 == "")
                {
                    // With entries filled from HistoryItem1 upward, the heights are 103 for one
                    // entry, 125 for two, 147 for three, 170 for four, 193 for five, 215 for six
                    // and 239 for seven, steps of 22 to 24 pixels.
                    urlSuggestions.Height = 239;
                }
                if (Properties.Settings.Default.HistoryItem7 == "")
                {
                    urlSuggestions.Height = 215;
                }
                if (Properties.Settings.Default.HistoryItem6 == "")
                {
                    urlSuggestions.Height = 193;
                }
                if (Properties.Settings.Default.HistoryItem5 == "")
                {
                    urlSuggestions.Height = 170;
                }
                if (Properties.Settings.Default.HistoryItem4 == "")
                {
                    urlSuggestions.Height = 147;
                }
                if (Properties.Settings.Default.HistoryItem3 == "")
                {
                    urlSuggestions.Height = 125;
                }
                if (Properties.Settings.Default.HistoryItem2 == "")
                {
                    urlSuggestions.Height = 103;
                }
                // This test runs last, so an empty HistoryItem1 gives 40 whatever the later
                // entries hold.
                if (Properties.Settings.Default.HistoryItem1 == "")
                {
                    urlSuggestions.Height = 40;
                }
            }
        }
        /// <summary>
        /// Any exception here shows the error report as a modal dialog.
        /// </summary>
        private void minimizePaneToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The hiding happens on shelfHideTimer's ticks. If shelvesCheckBox was checked,
                // unchecking it raises CheckedChanged at once, so anything a handler throws is
                // also caught here.
                shelfHideTimer.Enabled = true;
                shelvesCheckBox.Checked = false;
            }
            catch (Exception)
            {
                // ShowDialog is modal, so the handler doesn't return until the report is closed.
                var form = new ErrorReport();
                form.ShowDialog();
            }
        }
        private void restoreWindowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // This only starts restoreTimer; the window is restored on its ticks, after this
            // handler has returned.
            restoreTimer.Enabled = true;
        }
        /// <summary>
        /// Reopens the current address in zoomBrowser, and then tells the user the view was switched.
        /// </summary>
        private void ForceBROKEN()
        {
            // Navigate starts the load and returns, so the page starts loading in zoomBrowser
            // while the modal message waits for OK. The address is whatever AddressBar holds,
            // unchecked.
            HideMainMenu();
            zoomBrowser.Show();
            zoomBrowser.Navigate(AddressBar.Text);
            MessageBox.Show("A policy in the Compatibility database has forced Element Browser to switch to compatibility view.", "Element Browser", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        /// <summary>
        /// Each entry must match its SelectedItem text exactly. Paths are relative to the current
        /// working directory.
        /// </summary>
        private void WidgetsBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // HideMainMenu runs before any launch, so the menu closes even when a launch fails
                // and the catch shows its message.
                HideMainMenu();
                // These are separate ifs, not else-ifs. SelectedItem has only one value, so at
                // most one branch launches, and an item not listed here starts nothing.
                if (widgetsList.SelectedItem == "Bouncy Clock")
                {
                    // Process.Start returns once the process has started, so the widget runs on
                    // its own and this handler doesn't wait for it.
                    System.Diagnostics.Process.Start("WidgetFramework.exe", "Widgets\\BouncyClock.widget");
                }
                if (widgetsList.SelectedItem == "Calculator")
                {
                    System.Diagnostics.Process.Start("WidgetFramework.exe", "Widgets\\Calculator.widget");
                }
                if (widgetsList.SelectedItem == "FacebookMini")
                {
                    System.Diagnostics.Process.Start("WidgetFramework.exe", "Widgets\\FacebookMini.widget");
                }
                if (widgetsList.SelectedItem == "GoogleTranslate")
                {
                    System.Diagnostics.Process.Start("WidgetFramework.exe", "Widgets\\GoogleTranslate.widget");
                }
                if (widgetsList.SelectedItem == "Mahjong")
                {
                    System.Diagnostics.Process.Start("WidgetFramework.exe", "Widgets\\Mahjong.widget");
                }
                if (widgetsList.SelectedItem == "Phong")
                {
                    System.Diagnostics.Process.Start("WidgetFramework.exe", "Widgets\\Phong.widget");
                }
                if (widgetsList.SelectedItem == "SnakeDX")
                {
                    System.Diagnostics.Process.Start("WidgetFramework.exe", "Widgets\\SnakeDX.widget");
                }
                if (widgetsList.SelectedItem == "VideoDownloader")
                {
                    System.Diagnostics.Process.Start("WidgetFramework.exe", "Widgets\\VideoDownloader.widget");
                }
                if (widgetsList.SelectedItem == "VirtualiPod")
                {
                    System.Diagnostics.Process.Start("WidgetFramework.exe", "Widgets\\VirtualiPod.widget");
                }
                if (widgetsList.SelectedItem == "WeatherReader")
                {
                    System.Diagnostics.Process.Start("WidgetFramework.exe", "Widgets\\WeatherReader.widget");
                }
            }
            catch (Exception)
            {
                // Process.Start throws if WidgetFramework.exe can't be found, and that ends up
                // here.
                MessageBox.Show("Can not start this widget. It may have been removed or it is broken.");
            }
        }
        /// <summary>
        /// The dock buttons navigate Tab1Browser to their own TooltipText, which CreateDockItems filled
        /// from settings.
        /// </summary>
        private void DockButton10_Click(object sender, DevComponents.DotNetBar.ClickEventArgs e)
        {
            Tab1Browser.Navigate(bubbleButton10.TooltipText);
        }
        /// <summary>
        /// An empty DockItem setting leaves its button hidden. Each button's TooltipText holds the
        /// address its click handler navigates to.
        /// </summary>
        private void CreateDockItems()
        {
            // These tests only switch visibility on: an entry with text shows its button, and an
            // empty entry leaves the button's visibility as it already was.
            if (Properties.Settings.Default.DockItem1 != "")
            {
                bubbleButton1.Visible = true;
            }
            if (Properties.Settings.Default.DockItem2 != "")
            {
                bubbleButton2.Visible = true;
            }
            if (Properties.Settings.Default.DockItem3 != "")
            {
                bubbleButton3.Visible = true;
            }
            if (Properties.Settings.Default.DockItem4 != "")
            {
                bubbleButton4.Visible = true;
            }
            if (Properties.Settings.Default.DockItem5 != "")
            {
                bubbleButton5.Visible = true;
            }
            if (Properties.Settings.Default.DockItem6 != "")
            {
                bubbleButton6.Visible = true;
            }
            if (Properties.Settings.Default.DockItem7 != "")
            {
                bubbleButton7.Visible = true;
            }
            if (Properties.Settings.Default.DockItem8 != "")
            {
                bubbleButton8.Visible = true;
            }
            if (Properties.Settings.Default.DockItem9 != "")
            {
                bubbleButton9.Visible = true;
            }
            if (Properties.Settings.Default.DockItem10 != "")
            {
                bubbleButton10.Visible = true;
            }
            if (Properties.Settings.Default.DockItem11 != "")
            {
                bubbleButton11.Visible = true;
            }
            if (Properties.Settings.Default.DockItem12 != "")
            {
                bubbleButton12.Visible = true;
            }
            if (Properties.Settings.Default.DockItem13 != "")
            {
                bubbleButton13.Visible = true;
            }
            if (Properties.Settings.Default.DockItem14 != "")
            {
                bubbleButton14.Visible = true;
            }
            if (Properties.Settings.Default.DockItem15 != "")
            {
                bubbleButton15.Visible = true;
            }
            if (Properties.Settings.Default.DockItem16 != "")
            {
                bubbleButton16.Visible = true;
            }
            if (Properties.Settings.Default.DockItem17 != "")
            {
                bubbleButton17.Visible = true;
            }
            if (Properties.Settings.Default.DockItem18 != "")
            {
                bubbleButton18.Visible = true;
            }
            if (Properties.Settings.Default.DockItem19 != "")
            {
                bubbleButton19.Visible = true;
            }
            if (Properties.Settings.Default.DockItem20 != "")
            {
                bubbleButton20.Visible = true;
            }

            // All twenty tooltips are written, empty entries included. The DockButtonN_Click
            // handlers read them at click time, so they always use the addresses from the latest
            // call.
            bubbleButton1.TooltipText = Properties.Settings.Default.DockItem1;
            bubbleButton2.TooltipText = Properties.Settings.Default.DockItem2;
            bubbleButton3.TooltipText = Properties.Settings.Default.DockItem3;
            bubbleButton4.TooltipText = Properties.Settings.Default.DockItem4;
            bubbleButton5.TooltipText = Properties.Settings.Default.DockItem5;
            bubbleButton6.TooltipText = Properties.Settings.Default.DockItem6;
            bubbleButton7.TooltipText = Properties.Settings.Default.DockItem7;
            bubbleButton8.TooltipText = Properties.Settings.Default.DockItem8;
            bubbleButton9.TooltipText = Properties.Settings.Default.DockItem9;
            bubbleButton10.TooltipText = Properties.Settings.Default.DockItem10;
            bubbleButton11.TooltipText = Properties.Settings.Default.DockItem11;
            bubbleButton12.TooltipText = Properties.Settings.Default.DockItem12;
            bubbleButton13.TooltipText = Properties.Settings.Default.DockItem13;
            bubbleButton14.TooltipText = Properties.Settings.Default.DockItem14;
            bubbleButton15.TooltipText = Properties.Settings.Default.DockItem15;
            bubbleButton16.TooltipText = Properties.Settings.Default.DockItem16;
            bubbleButton17.TooltipText = Properties.Settings.Default.DockItem17;
            bubbleButton18.TooltipText = Properties.Settings.Default.DockItem18;
            bubbleButton19.TooltipText = Properties.Settings.Default.DockItem19;
            bubbleButton20.TooltipText = Properties.Settings.Default.DockItem20;

            // The icon file is named after the stored address plus ".png". A missing or unreadable
            // file is ignored, and the button keeps its current image.
            try
            {
                // For a DockItem1 of mail, the file read is
                // VirtualStore/WebAppDock/SitesGDF/mail.png. An address containing characters not
                // allowed in a path also makes FromFile throw, and it is caught in the same way.
                bubbleButton1.Image = Image.FromFile("VirtualStore/WebAppDock/SitesGDF/" + Properties.Settings.Default.DockItem1 + ".png");
            }
            catch (Exception) { }
            try
            {
                // Each icon has its own try, so a failure for one button doesn't stop the icons
                // after it.
                bubbleButton2.Image = Image.FromFile("VirtualStore/WebAppDock/SitesGDF/" + Properties.Settings.Default.DockItem2 + ".png");
            }
            catch (Exception) { }
            try
            {
                bubbleButton3.Image = Image.FromFile("VirtualStore/WebAppDock/SitesGDF/" + Properties.Settings.Default.DockItem3 + ".png");
            }
            catch (Exception) { }
            try
            {
                bubbleButton4.Image = Image.FromFile("VirtualStore/WebAppDock/SitesGDF/" + Properties.Settings.Default.DockItem4 + ".png");
            }
            catch (Exception) { }
            try
            {
                bubbleButton5.Image = Image.FromFile("VirtualStore/WebAppDock/SitesGDF/" + Properties.Settings.Default.DockItem5 + ".png");
            }
            catch (Exception) { }
            try
            {
                bubbleButton6.Image = Image.FromFile("VirtualStore/WebAppDock/SitesGDF/" + Properties.Settings.Default.DockItem6 + ".png");
            }
            catch (Exception) { }
            try
            {
                bubbleButton7.Image = Image.FromFile("VirtualStore/WebAppDock/SitesGDF/" + Properties.Settings.Default.DockItem7 + ".png");
            }
            catch (Exception) { }
            try
            {
                bubbleButton8.Image = Image.FromFile("VirtualStore/WebAppDock/SitesGDF/" + Properties.Settings.Default.DockItem8 + ".png");
            }
            catch (Exception) { }
            try
            {
                bubbleButton9.Image = Image.FromFile("VirtualStore/WebAppDock/SitesGDF/" + Properties.Settings.Default.DockItem9 + ".png");
            }
            catch (Exception) { }
            try
            {
                bubbleButton10.Image = Image.FromFile("VirtualStore/WebAppDock/SitesGDF/" + Properties.Settings.Default.DockItem10 + ".png");
            }
            catch (Exception) { }
            try
            {
                bubbleButton11.Image = Image.FromFile("VirtualStore/WebAppDock/SitesGDF/" + Properties.Settings.Default.DockItem11 + ".png");
            }
            catch (Exception) { }
            try
            {
                bubbleButton12.Image = Image.FromFile("VirtualStore/WebAppDock/SitesGDF/" + Properties.Settings.Default.DockItem12 + ".png");
            }
            catch (Exception) { }
            try
            {
                bubbleButton13.Image = Image.FromFile("VirtualStore/WebAppDock/SitesGDF/" + Properties.Settings.Default.DockItem13 + ".png");
            }
            catch (Exception) { }
            try
            {
                bubbleButton14.Image = Image.FromFile("VirtualStore/WebAppDock/SitesGDF/" + Properties.Settings.Default.DockItem14 + ".png");
            }
            catch (Exception) { }
            try
            {
                bubbleButton15.Image = Image.FromFile("VirtualStore/WebAppDock/SitesGDF/" + Properties.Settings.Default.DockItem15 + ".png");
            }
            catch (Exception) { }
            try
            {
                bubbleButton16.Image = Image.FromFile("VirtualStore/WebAppDock/SitesGDF/" + Properties.Settings.Default.DockItem16 + ".png");
            }
            catch (Exception) { }
            try
            {
                bubbleButton17.Image = Image.FromFile("VirtualStore/WebAppDock/SitesGDF/" + Properties.Settings.Default.DockItem17 + ".png");
            }
            catch (Exception) { }
            try
            {
                bubbleButton18.Image = Image.FromFile("VirtualStore/WebAppDock/SitesGDF/" + Properties.Settings.Default.DockItem18 + ".png");
            }
            catch (Exception) { }
            try
            {
                bubbleButton19.Image = Image.FromFile("VirtualStore/WebAppDock/SitesGDF/" + Properties.Settings.Default.DockItem19 + ".png");
            }
            catch (Exception) { }
            try
            {
                bubbleButton20.Image = Image.FromFile("VirtualStore/WebAppDock/SitesGDF/" + Properties.Settings.Default.DockItem20 + ".png");
            }
            catch (Exception) { }
        }
        private void DockChecker_Tick(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Each tick opens a new sync window filled with the stored account name.
        /// </summary>
        private void Sync_Tick(object sender, EventArgs e)
        {
            // syncTimer is set enabled from inside its own tick, so it keeps running.
            syncTimer.Enabled = true;

            LansaVo.ElementOne.BookmarkSync.frmSync form2 = new LansaVo.ElementOne.BookmarkSync.frmSync();
            // The name is written before Show, so the window opens with it already in place; an
            // empty AccountName leaves the label blank.
            form2.UserName.Text = Properties.Settings.Default.AccountName;
            // Show doesn't block, so the tick returns at once and earlier sync windows stay open
            // beside the new one.
            form2.Show();
        }
        private void RefreshUI_Tick(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Buttons 11 to 20 work like DockButton10_Click: each reads its own button's TooltipText
        /// at click time and loads it in Tab1Browser, in either tab mode.
        /// </summary>
        private void DockButton11_Click(object sender, DevComponents.DotNetBar.ClickEventArgs e)
        {
            Tab1Browser.Navigate(bubbleButton11.TooltipText);
        }
        private void DockButton12_Click(object sender, DevComponents.DotNetBar.ClickEventArgs e)
        {
            Tab1Browser.Navigate(bubbleButton12.TooltipText);
        }
        private void DockButton13_Click(object sender, DevComponents.DotNetBar.ClickEventArgs e)
        {
            Tab1Browser.Navigate(bubbleButton13.TooltipText);
        }
        private void DockButton14_Click(object sender, DevComponents.DotNetBar.ClickEventArgs e)
        {
            Tab1Browser.Navigate(bubbleButton14.TooltipText);
        }
        private void DockButton15_Click(object sender, DevComponents.DotNetBar.ClickEventArgs e)
        {
            Tab1Browser.Navigate(bubbleButton15.TooltipText);
        }
        private void DockButton16_Click(object sender, DevComponents.DotNetBar.ClickEventArgs e)
        {
            Tab1Browser.Navigate(bubbleButton16.TooltipText);
        }
        private void DockButton17_Click(object sender, DevComponents.DotNetBar.ClickEventArgs e)
        {
            Tab1Browser.Navigate(bubbleButton17.TooltipText);
        }
        private void DockButton18_Click(object sender, DevComponents.DotNetBar.ClickEventArgs e)
        {
            Tab1Browser.Navigate(bubbleButton18.TooltipText);
        }
        private void DockButton19_Click(object sender, DevComponents.DotNetBar.ClickEventArgs e)
        {
            Tab1Browser.Navigate(bubbleButton19.TooltipText);
        }
        private void DockButton20_Click(object sender, DevComponents.DotNetBar.ClickEventArgs e)
        {
            Tab1Browser.Navigate(bubbleButton20.TooltipText);
        }
        /// <summary>
        /// The file picked in the dialog is copied into the address box and loaded in Tab1Browser. If the
        /// dialog is cancelled, nothing changes.
        /// </summary>
        private void openFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (openFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // The path goes through AddressBar, so the box shows the opened file, and Navigate
            // then reads it back from there.
            AddressBar.Text = openFileDialog.FileName;
            Tab1Browser.Navigate(AddressBar.Text);
        }
        /// <summary>
        /// Takes the same steps as openFileToolStripMenuItem_Click on the same openFileDialog, so
        /// both entries share its last FileName.
        /// </summary>
        private void buttonItem31_Click(object sender, EventArgs e)
        {
            if (openFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            AddressBar.Text = openFileDialog.FileName;
            Tab1Browser.Navigate(AddressBar.Text);
        }

        private void linkLabel10_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Each click opens another non-blocking ApplicationView and shows its webBrowser1
            // without navigating it; the main menu is closed first.
            HideMainMenu();
            var form2 = new ApplicationView();
            form2.Show();
            form2.webBrowser1.Show();
        }

        private void buttonItem32_Click(object sender, EventArgs e)
        {
            try
            {
                // The current address goes into the subject of a mail link handed to the system's
                // default mail handler. Any failure is ignored, and then the menu stays open.
                System.Diagnostics.Process.Start("mailto: ?subject= " + AddressBar.Text);
                HideMainMenu();
            }
            catch (Exception) { }
        }

        /// <summary>
        /// DockEnabled is saved as the state the timer that was just started leaves bubbleBar1 in.
        /// </summary>
        private void buttonItem33_Click(object sender, EventArgs e)
        {
            // The menu closes first, and the dock then moves on the started timer's ticks, after
            // this handler returns.
            HideMainMenu();
            // Which timer starts depends on whether the dock is showing now, so dockTimer and dockShowTimer each
            // handle one direction.
            if (bubbleBar1.Visible == true)
            {
                dockTimer.Enabled = true;
            }
            else
            {
                dockShowTimer.Enabled = true;
            }
            // Neither timer has ticked yet, so bubbleBar1.Visible is the same in these tests as
            // above: a showing dock stores No, and a hidden one stores Yes.
            if (bubbleBar1.Visible == true)
            {
                Properties.Settings.Default.DockEnabled = "No";
            }
            // Save runs after each test, so the new setting is on disk before the dock has
            // finished moving.
            Properties.Settings.Default.Save();
            if (bubbleBar1.Visible == false)
            {
                Properties.Settings.Default.DockEnabled = "Yes";
            }
            Properties.Settings.Default.Save();
        }

        private void buttonItem33_Click_1(object sender, EventArgs e)
        {
            // Works like linkLabel10_LinkClicked, except that the new window's webBrowser1 loads
            // the address box text; each click opens another window.
            HideMainMenu();
            var form2 = new ApplicationView();
            form2.Show();
            form2.webBrowser1.Navigate(AddressBar.Text);
        }


        /// <summary>
        /// Puts the hub into browserArea and sets the address box to the hub's internal address.
        /// </summary>
        private void DoRecentVisist()
        {
            AddressBar.Text = "ui://hub";

            // urlSuggestions is hidden first, and UIFixer_Tick gives it its closed style on the
            // next tick.
            urlSuggestions.Hide();
            // hub sits in browserArea, and BringToFront puts it above the tab browsers there.
            // Anchoring to Top alone keeps its distance from the top edge without stretching it.
            browserArea.Controls.Add(hub);
            hub.Anchor = AnchorStyles.Top;
            hub.BringToFront();
            // Show comes after BringToFront, so the hub appears already on top.
            hub.Show();

            // The hub can be opened many times, so each handler is removed before it is added, to
            // run once per click.
            hub.site1Preview.Click -= new EventHandler(site1Preview_Click);
            // Removing a handler that was never added does nothing, so the first opening goes
            // through the same steps as later ones.
            hub.site2Preview.Click -= new EventHandler(site1Preview_Click);
            hub.site3Preview.Click -= new EventHandler(site1Preview_Click);
            hub.site4Preview.Click -= new EventHandler(site1Preview_Click);
            hub.site5Preview.Click -= new EventHandler(site1Preview_Click);
            hub.site6Preview.Click -= new EventHandler(site1Preview_Click);
            hub.site7Preview.Click -= new EventHandler(site1Preview_Click);
            hub.site8Preview.Click -= new EventHandler(site1Preview_Click);
            // buttonX2 and GoToHomePage share GoToHomePage_Click, so both lead to the home page.
            hub.GoToHomePage.Click -= new EventHandler(GoToHomePage_Click);
            hub.buttonX2.Click -= new EventHandler(GoToHomePage_Click);
            hub.GoToFullHistory.Click -= new EventHandler(GoToFullHistory_Click);
            hub.GoToNewTab.Click -= new EventHandler(GoToNewTab_Click);
            hub.GoToElementOne.Click -= new EventHandler(GoToElementOne_Click);
            // All eight previews share one handler, which reads the address from hub.ClickedURL,
            // not from the sender.
            hub.site1Preview.Click += new EventHandler(site1Preview_Click);
            hub.site2Preview.Click += new EventHandler(site1Preview_Click);
            hub.site3Preview.Click += new EventHandler(site1Preview_Click);
            hub.site4Preview.Click += new EventHandler(site1Preview_Click);
            hub.site5Preview.Click += new EventHandler(site1Preview_Click);
            hub.site6Preview.Click += new EventHandler(site1Preview_Click);
            hub.site7Preview.Click += new EventHandler(site1Preview_Click);
            hub.site8Preview.Click += new EventHandler(site1Preview_Click);
            hub.GoToHomePage.Click += new EventHandler(GoToHomePage_Click);
            hub.buttonX2.Click += new EventHandler(GoToHomePage_Click);
            hub.GoToFullHistory.Click += new EventHandler(GoToFullHistory_Click);
            hub.GoToNewTab.Click += new EventHandler(GoToNewTab_Click);
            hub.GoToElementOne.Click += new EventHandler(GoToElementOne_Click);
           
            // This throws if the picture file is missing. There is no catch here.
            hub.UserPic.Image = System.Drawing.Image.FromFile("VirtualStore/UserPics/" + Properties.Settings.Default.UserPic);
        }

        private void GoToElementOne_Click(object sender, EventArgs e)
        {
            hub.Hide();
            Tab1Browser.Navigate("http://www.vendor.example//browser//4.0//my");
            // Show comes after Navigate, so the load has already begun when Tab1Browser appears.
            // This handler always uses Tab1Browser, even with classic tabs, unlike the home page
            // and preview handlers.
            Tab1Browser.Show();
        }

        private void GoToNewTab_Click(object sender, EventArgs e)
        {
            var newTab = new WebBrowserTabPage();
            // hub is hidden before either branch runs, so the shelf or the new tab replaces it.
            hub.Hide();
            // Outside classic tabs, the new tab goes through shelfPane and OpenTab2, and newTab is never
            // added.
            if (Properties.Settings.Default.ClassicTabs == false)
            {
                shelfPane.Show();
            }
            // The same setting is tested twice: the first test shows shelfPane, and this one hands
            // over to OpenTab2 and returns before the classic branch.
            if (Properties.Settings.Default.ClassicTabs == false)
            {
                OpenTab2();
                return;
            }
            // Adding a page doesn't select it, so with tabs already open, selectedClassicTab and
            // the window title stay with the tab that was selected.
            classicTabs.TabPages.Add(newTab);
        }

        private void GoToFullHistory_Click(object sender, EventArgs e)
        {
            // Swaps the hub for the sidebar with historyTab selected; no browser is shown or
            // navigated.
            hub.Hide();
            bookmarksPanel.Show();
            sidebarTabs.SelectedTab = historyTab;
        }

        /// <summary>
        /// If the homepage file is missing, the error report is shown and this handler stops before
        /// any navigation.
        /// </summary>
        private void GoToHomePage_Click(object sender, EventArgs e)
        {
            // Tab1Browser is shown before the file is read, so it stays shown even when the read
            // fails and the handler returns.
            Tab1Browser.Show();
            hub.Hide();
            try
            {
                // ReadAllText returns the whole file, so a trailing line break in Homepage.pref
                // becomes part of the address passed to Navigate.
                AddressBar.Text = File.ReadAllText("VirtualStore\\Pref\\Homepage.pref");
            }
            catch (Exception)
            {
                var form = new ErrorReport();
                // The report is modal, and the return after it leaves the address box as it was.
                form.ShowDialog();
                return;
            }
            // In classic tabs, selectedClassicTab takes the page. Otherwise the first visible
            // view in this order gets it.
            if (Properties.Settings.Default.ClassicTabs == true)
            {
                // The classic branch returns before the TabN tests, so Tab1Browser, though shown
                // above, gets nothing in that mode.
                selectedClassicTab.browser.Navigate(AddressBar.Text);
                return;
            }
            // Tab1Browser was shown at the start, so it normally takes the page. Visible stays
            // false while a parent is hidden, and only then are Tab2Browser to Tab9Browser tried
            // in order. With Tab1Browser's parent hidden and Tab4Browser showing, Tab4Browser
            // loads the page.
            if (Tab1Browser.Visible == true)
            {
                Tab1Browser.Navigate(AddressBar.Text);
                return;
            }
            if (Tab2Browser.Visible == true)
            {
                Tab2Browser.Navigate(AddressBar.Text);
                return;
            }
            if (Tab3Browser.Visible == true)
            {
                Tab3Browser.Navigate(AddressBar.Text);
                return;
            }
            if (Tab4Browser.Visible == true)
            {
                Tab4Browser.Navigate(AddressBar.Text);
                return;
            }
            if (Tab5Browser.Visible == true)
            {
                Tab5Browser.Navigate(AddressBar.Text);
                return;
            }
            if (Tab6Browser.Visible == true)
            {
                Tab6Browser.Navigate(AddressBar.Text);
                return;
            }
            if (Tab7Browser.Visible == true)
            {
                Tab7Browser.Navigate(AddressBar.Text);
                return;
            }
            if (Tab8Browser.Visible == true)
            {
                Tab8Browser.Navigate(AddressBar.Text);
                return;
            }
            if (Tab9Browser.Visible == true)
            {
                // If none of the nine is visible, the address box holds the home page but no
                // browser loads it.
                Tab9Browser.Navigate(AddressBar.Text);
            }
        }

        /// <summary>
        /// Tab1Browser is shown before the chain of checks, so outside classic tabs the Tab1Browser branch is
        /// taken. The later branches only apply if showing it fails to make it visible.
        /// </summary>
        private void site1Preview_Click(object sender, EventArgs e)
        {
            // The bare catch swallows anything thrown by showing, hiding or navigating, so a
            // failure shows no message.
            try
            {
                // Tab1Browser is shown and hub hidden first, so the hub is gone even if navigation
                // then fails.
                Tab1Browser.Show();
                hub.Hide();

                // This is an else-if chain, where GoToHomePage_Click uses early returns; either
                // way only the first matching view navigates.
                if (Properties.Settings.Default.ClassicTabs == true)
                {
                    selectedClassicTab.browser.Navigate(hub.ClickedURL.Text);
                }
                else if (Tab1Browser.Visible == true)
                {
                    Tab1Browser.Navigate(hub.ClickedURL.Text);
                }
                else if (Tab2Browser.Visible == true)
                {
                    Tab2Browser.Navigate(hub.ClickedURL.Text);
                }
                else if (Tab3Browser.Visible == true)
                {
                    Tab3Browser.Navigate(hub.ClickedURL.Text);
                }
                else if (Tab4Browser.Visible == true)
                {
                    Tab4Browser.Navigate(hub.ClickedURL.Text);
                }
                else if (Tab5Browser.Visible == true)
                {
                    Tab5Browser.Navigate(hub.ClickedURL.Text);
                }
                else if (Tab6Browser.Visible == true)
                {
                    Tab6Browser.Navigate(hub.ClickedURL.Text);
                }
                else if (Tab7Browser.Visible == true)
                {
                    Tab7Browser.Navigate(hub.ClickedURL.Text);
                }
                else if (Tab8Browser.Visible == true)
                {
                    Tab8Browser.Navigate(hub.ClickedURL.Text);
                }
                else if (Tab9Browser.Visible == true)
                {
                    Tab9Browser.Navigate(hub.ClickedURL.Text);
                }
            }
            catch { }
            // An empty address falls through to buttonX21_Click. This check runs even if
            // navigation threw.
            if (hub.ClickedURL.Text == "")
            {
                // hub.ClickedURL is read again after the try, and buttonX21_Click is called as a
                // plain call with null for both the sender and the arguments.
                buttonX21_Click(null, null);
            }
        }
        /// <summary>
        /// This and toolStripMenuItem2_Click_1 open the hub the same way: the main menu closes
        /// first, then DoRecentVisist rewires the hub.
        /// </summary>
        private void buttonItem33_Click_2(object sender, EventArgs e)
        {
            HideMainMenu();
            DoRecentVisist();

        }
        
        private void toolStripMenuItem2_Click_1(object sender, EventArgs e)
        {
            HideMainMenu();
            DoRecentVisist();
        }

        /// <summary>
        /// The document explorer gets the body's HTML and reloads the same URL in its own browser.
        /// </summary>
        private void DOMHTML_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // DocumentCompleted can fire more than once for a page with frames, and each firing
            // opens another explorer window.
            var form2 = new Ie7Clone.frmDocExplorer();

            // OuterHtml comes from the live DOM at this moment, so it can differ from the markup
            // as it was downloaded.
            form2.rtbSource.Text = domBrowser.Document.Body.OuterHtml;
            // deWB loads domBrowser.Url on its own, making a fresh request rather than sharing
            // this document.
            form2.deWB.Navigate(domBrowser.Url);
            form2.Show();
        }

        private void SyncThumbnailsComplete(object sender, RunWorkerCompletedEventArgs e)
        {

        }

        private void UpdateThumbnails()
        {


        }

        private void BackgroundTimer_Tick(object sender, EventArgs e)
        {
        }





 
        //Create tabs
        void CreateWebKitClassicTabs()
        {
            // shelfPane and tabPreviewPanel are disposed here, so the non-classic tab controls can't be shown again in
            // this session.
            shelfPane.Dispose();
            tabPreviewPanel.Dispose();

            classicTabs.Show();
            var newTab = new WebBrowserTabPage();
            classicTabs.TabPages.Add(newTab);
     

            // selectedClassicTab always refers to the selected classic tab. The title and address handlers read
            // selectedClassicTab, not the sender.
            selectedClassicTab = newTab;
            // The SelectedIndexChanged handler is attached only below, so this first page is
            // hooked here directly.
            RegisterBrowserEvents();

            // Each selection change moves the three handlers: off the old selectedClassicTab, then
            // reassign, then onto the new one. Only the selected tab's browser then updates the
            // title and address box.
            classicTabs.SelectedIndexChanged += (s, e) =>
            {
                if (selectedClassicTab != null)
                {
                    // This has to run before selectedClassicTab is reassigned, or the old tab's handlers would
                    // stay attached.
                    UnregisterBrowserEvents();
                }

                // SelectedTab is null once classicTabs has no pages, and then no handlers are
                // attached until a page is selected again.
                selectedClassicTab = (WebBrowserTabPage)classicTabs.SelectedTab;
                
                if (selectedClassicTab != null)
                {
                    RegisterBrowserEvents();
                    // A tab that has never navigated has a null Url, so the title and address box
                    // keep the previous tab's text.
                    if (selectedClassicTab.browser.Url != null) { this.Text = selectedClassicTab.browser.DocumentTitle + " - Element Browser"; AddressBar.Text = selectedClassicTab.browser.Url.ToString(); }
                    // Focus goes to the page, so keyboard input reaches the newly selected tab's
                    // browser.
                    selectedClassicTab.browser.Focus();
                }
            };
        }

        /// <summary>
        /// Each call adds the three handlers again, so it must be paired with
        /// UnregisterBrowserEvents on the same tab, or the handlers would run twice for each event.
        /// </summary>
        void RegisterBrowserEvents()
        {
            selectedClassicTab.browser.DocumentCompleted += browser_DocumentCompleted;
            selectedClassicTab.browser.Navigated += browser_Navigated;
            selectedClassicTab.browser.DocumentTitleChanged += new EventHandler(browser_DocumentTitleChanged);
        }

        private void browser_DocumentTitleChanged(object sender, EventArgs e)
        {
            // A page titled Home gives a window title of Home followed by the fixed suffix.
            this.Text = selectedClassicTab.browser.DocumentTitle + " - Element Browser";
            // A title change also hides urlSuggestions, like the two URL handlers below, so the
            // drop-down closes whenever the selected page moves on.
            urlSuggestions.Hide();
        }
        void browser_Navigated(object sender, WebBrowserNavigatedEventArgs e)
        {
            // Navigated and DocumentCompleted both copy the URL into the address box: first when
            // the new page starts showing, and again when loading finishes.
            AddressBar.Text = selectedClassicTab.browser.Url.ToString();
           
            urlSuggestions.Hide();
        }

        void browser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            AddressBar.Text = selectedClassicTab.browser.Url.ToString();

            urlSuggestions.Hide();
        }
        void UnregisterBrowserEvents()
        {
            // A new delegate over the same method and target counts as equal, so these lines
            // remove the ones added in RegisterBrowserEvents.
            selectedClassicTab.browser.DocumentCompleted -= browser_DocumentCompleted;
            selectedClassicTab.browser.Navigated -= browser_Navigated;
            selectedClassicTab.browser.DocumentTitleChanged -= new EventHandler(browser_DocumentTitleChanged);
        }


        /// <summary>
        /// The tabs are built before the setting is saved, and classicTabsCheckBox's check mark mirrors the saved
        /// value.
        /// </summary>
        private void classicTabsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CreateWebKitClassicTabs();
            Properties.Settings.Default.ClassicTabs = true;
            Properties.Settings.Default.Save();
            // Reading back the value just saved gives true, so this always ticks the box.
            classicTabsCheckBox.Checked = Properties.Settings.Default.ClassicTabs;
        }
        /// <summary>
        /// Choosing No leaves ClassicTabs unchanged, so the Shelves view stays as it is.
        /// </summary>
        private void AskForClassic()
        {
            DialogResult result = MessageBox.Show("You have exceeded the maximum number of tabs that can be displayed in Shelves view. Do you wish to switch to classic tabs?", "Element Browser", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            // Yes takes the menu item's steps, building classic tabs and then saving ClassicTabs
            // as true, but leaves classicTabsCheckBox as it is.
            if (result == DialogResult.Yes)
            {
                CreateWebKitClassicTabs();
                Properties.Settings.Default.ClassicTabs = true;
                Properties.Settings.Default.Save();
                return;
            }
            else
            {
                return;
            }
        }
    }
}
