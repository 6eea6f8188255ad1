/*
 * Event handlers and helpers for the main browser window: loading the homepage, adding tabs,
 * pinning sites to the dock, dock and shelf menu commands, applying theme images, and sending
 * typed addresses or searches to a browser. Handlers pick their target by checking Visible on the
 * fixed Tab1Browser to Tab9Browser controls in a set order. When the ClassicTabs setting is true,
 * most of them also forward to selectedClassicTab.browser. Shared state lives in
 * Properties.Settings.Default (LastSpawnedTab, DockItem1 to DockItem20, Theme, MySearchEngine,
 * ClassicTabs), which handlers read and some write and persist with Save. Several menu commands
 * only enable a timer such as shelfShowTimer, dockTimer, restoreTimer or syncTimer, so their
 * visible effect comes later, when that timer ticks.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using WebKitBrowserTest;
using MyDownloader.App.UI;

namespace ElementBrowser
{
    public  partial class MainForm : Form
    {
        #region Loaders
        /// <summary>
        /// Home button handler. It loads the address stored in Homepage.pref into the browser the
        /// user is looking at. The chain below covers Tab1Browser to Tab7Browser. The zoom browser
        /// and the classic tab are checked separately, so either can load the homepage as well as
        /// one numbered browser.
        /// </summary>
        void buttonX23_Click(object sender, EventArgs e)
        {
            // When the hub is showing, it is swapped for the first browser before the visibility
            // checks below. That way the homepage loads into Tab1Browser and not into a hidden control.
            if (hub.Visible)
            {
                hub.Hide();
                Tab1Browser.Show();
                Tab1Browser.BringToFront();
            }
            // The menu is closed before the file is read, so it is also closed when the read fails
            // and the method returns early.
            HideMainMenu();
            // Reads the homepage file on every click, relative to the working directory. If the
            // file is missing, the error report is shown and nothing below runs. The text is also
            // left in the address box.
            try
            {
                AddressBar.Text = File.ReadAllText("VirtualStore\\Pref\\Homepage.pref");
            }
            catch
            {
                ErrorReport eReport = new ErrorReport();
                eReport.ShowDialog();
                return;
            }
            // Because this is an else-if chain, only the lowest-numbered visible browser is
            // navigated. For example, with Tab2Browser and Tab4Browser both visible, only
            // Tab2Browser loads the homepage.
            if (Tab1Browser.Visible == true)
            {
                Tab1Browser.Navigate(AddressBar.Text);
            }
            else if (Tab2Browser.Visible == true)
            {
                Tab2Browser.Navigate(AddressBar.Text);
            }
            else if (Tab3Browser.Visible == true)
            {
                Tab3Browser.Navigate(AddressBar.Text);
            }
            else if (Tab4Browser.Visible == true)
            {
                Tab4Browser.Navigate(AddressBar.Text);
            }
            else if (Tab5Browser.Visible == true)
            {
                Tab5Browser.Navigate(AddressBar.Text);
            }
            else if (Tab6Browser.Visible == true)
            {
                Tab6Browser.Navigate(AddressBar.Text);
            }
            else if (Tab7Browser.Visible == true)
            {
                Tab7Browser.Navigate(AddressBar.Text);
            }
            // This check is outside the chain above, so a visible zoom browser loads the homepage
            // in addition to the numbered browser.
            if (zoomBrowser.Visible == true)
            {
                zoomBrowser.Navigate(AddressBar.Text);
            }
            // With ClassicTabs true, this line relies on selectedClassicTab already holding a tab
            // whose browser can be used.
            if (Properties.Settings.Default.ClassicTabs == true)
            {
                selectedClassicTab.browser.Navigate(AddressBar.Text);
            }
        }
        
        /// <summary>
        /// New-tab button handler. In classic mode it adds a WebBrowserTabPage; otherwise it opens
        /// the next numbered shelf tab. pnlShelfs_MouseDoubleClick repeats this logic step for
        /// step, so a change here usually has to be made there too.
        /// </summary>
        void buttonX24_Click(object sender, EventArgs e)
        {
            HideMainMenu();
            // Enables shelfShowTimer when shelfPane is hidden, so the shelf comes back when a tab is added.
            if (shelfPane.Visible == false)
            {
                shelfShowTimer.Enabled = true;
            }
            // In classic mode every click appends one more WebBrowserTabPage; this handler sets no
            // upper limit on classic tabs.
            if (Properties.Settings.Default.ClassicTabs == true)
            {
                WebBrowserTabPage wbTp = new WebBrowserTabPage();
                classicTabs.TabPages.Add(wbTp);
            }
            else
            {
               
                // Shelf2 showing means a tab beyond the first is already open. Otherwise the next tab
                // to open is tab 2.
                if (Shelf2.Visible == true)
                {

                    // LastSpawnedTab holds the number of the last tab opened, as a string, and the
                    // next one is opened. With tab 9 open, nine tabs is the ceiling: the user is
                    // asked to switch to classic tabs. Any value outside "2" to "9" opens nothing.
                    if (Properties.Settings.Default.LastSpawnedTab == "2")
                    {
                        // Worked case: with LastSpawnedTab equal to "2", this opens tab 3. This
                        // handler only reads LastSpawnedTab, so what the next click opens depends
                        // on the value that OpenTab3 to OpenTab9 leave in it.
                        OpenTab3();
                    }
                    else if (Properties.Settings.Default.LastSpawnedTab == "3")
                    {
                        OpenTab4();
                    }
                    else if (Properties.Settings.Default.LastSpawnedTab == "4")
                    {
                        OpenTab5();
                    }
                    else if (Properties.Settings.Default.LastSpawnedTab == "5")
                    {
                        OpenTab6();
                    }
                    else if (Properties.Settings.Default.LastSpawnedTab == "6")
                    {
                        OpenTab7();
                    }
                    else if (Properties.Settings.Default.LastSpawnedTab == "7")
                    {
                        OpenTab8();
                    }
                    else if (Properties.Settings.Default.LastSpawnedTab == "8")
                    {
                        OpenTab9();
                    }
                    else if (Properties.Settings.Default.LastSpawnedTab == "9")
                    {
                        AskForClassic();
                    }

                }
                else
                {
                    // This branch calls OpenTab2 without reading LastSpawnedTab; only Shelf2's
                    // visibility decides it.
                    OpenTab2();
                }
            }
        }


        //Security popup
        private void SecurityPopup_Paint(object sender, PaintEventArgs e)
        {

        }

        //Close zoom browser
        private void linkLabel3_LinkClicked_1(object sender, LinkLabelLinkClickedEventArgs e)
        {
          // Only the panel is hidden. The zoom browser keeps whatever page it last loaded.
          zoomBrowserPanel.Hide();
            
        }

        //Close summary changer
        private void linkLabel11_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            summaryPanel.Hide();
        }

        //Loads url into zoom browser
        private void linkLabel12_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The address always comes from Tab1Browser, whichever numbered tab is showing.
            zoomBrowser.Navigate(Tab1Browser.Url.ToString());
            zoomBrowser.Show();
            // An empty percentage, or text that is not a whole number, only shows a message. The
            // zoom browser has already been navigated and shown, and the panel still animates away.
            int percent;
            // Worked case: "150" parses and sets the zoom to 150; "", "abc" or "1.5" fail to
            // parse, and only the message is shown.
            if (!int.TryParse(zoomPercentBox.Text, out percent))
            {
                MessageBox.Show("Percentage must be a value above 0!");
            }
            else
            {
                zoomBrowser.Zoom(percent);
            }
            slideAnimation = true;
            // Win32 AnimateWindow flags. With slideAnimation set to true just above, the flag pair from the
            // true branch is always the one used here. 0x00080000 in the other branch hides the
            // window.
            AnimateWindow(zoomPanel.Handle, 200, AW_HIDE | (slideAnimation ? 0x00040000 | 0x00000002 : 0x00080000));
            // AnimateWindow with AW_HIDE hides the native window. Calling Hide afterwards brings
            // the WinForms Visible property into line with it.
            zoomPanel.Hide();

        }

        #endregion //Handles all page loaders and tab placements, tab loaders are exceptions
        private void buttonX1_Click(object sender, EventArgs e)
        {

        }
        //Stops all browsers and opens the download manager
        private void Tab1Browser_DownloadBegin(object sender, WebKit.FileDownloadBeginEventArgs e)
        {
            // Every numbered browser is stopped, not just the one that raised the event, before
            // the download manager is shown.
            Tab1Browser.Stop();
            Tab2Browser.Stop();
            Tab3Browser.Stop();
            Tab4Browser.Stop();
            Tab5Browser.Stop();
            Tab6Browser.Stop();
            Tab7Browser.Stop();
            Tab8Browser.Stop();
            Tab9Browser.Stop();
            // selectedClassicTab only holds a browser once classic tabs have been created. Any failure while
            // stopping it is ignored so the download manager still opens.
            try
            {

                selectedClassicTab.browser.Stop();
            }
            catch
            {
                
            }
           
            downloadManager.ShowForm();
        }

        //Copies whatever text is selected
        private void buttonItem34_Click(object sender, EventArgs e)
        {
            // Only Tab1Browser's selection is read, even when another tab is in front. Passing
            // true to SetDataObject keeps the text on the clipboard after the application exits.
            string tmp = Tab1Browser.SelectedText.ToString();
            Clipboard.SetDataObject(tmp, true);
            Tab1Browser.SelectedText.Trim();

        }

        //Copies whatever text is selected
        private void buttonItem35_Click(object sender, EventArgs e)
        {
            // Same copy as buttonItem34_Click: Tab1Browser's selection goes to the clipboard and
            // stays there after exit.
            string tmp = Tab1Browser.SelectedText.ToString();
            Clipboard.SetDataObject(tmp, true);
        }

        private void buttonItem36_Click(object sender, EventArgs e)
        {
          
        }

        //Adds item to dock
        private void pinThisSiteToDockToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The address goes into the first slot, from DockItem1 to DockItem20, whose value
            // equals "". For example, with slots 1 to 3 filled, it lands in DockItem4. With all
            // twenty slots filled nothing is stored, but Save and CreateDockItems still run.
            if (Properties.Settings.Default.DockItem1 == "")
            {
                Properties.Settings.Default.DockItem1 = AddressBar.Text;
            }
            else if (Properties.Settings.Default.DockItem2 == "")
            {
                Properties.Settings.Default.DockItem2 = AddressBar.Text;
            }
            else if (Properties.Settings.Default.DockItem3 == "")
            {
                Properties.Settings.Default.DockItem3 = AddressBar.Text;
            }
            else if (Properties.Settings.Default.DockItem4 == "")
            {
                Properties.Settings.Default.DockItem4 = AddressBar.Text;
            }
            else if (Properties.Settings.Default.DockItem5 == "")
            {
                Properties.Settings.Default.DockItem5 = AddressBar.Text;
            }
            else if (Properties.Settings.Default.DockItem6 == "")
            {
                Properties.Settings.Default.DockItem6 = AddressBar.Text;
            }
            else if (Properties.Settings.Default.DockItem7 == "")
            {
                Properties.Settings.Default.DockItem7 = AddressBar.Text;
            }
            else if (Properties.Settings.Default.DockItem8 == "")
            {
                Properties.Settings.Default.DockItem8 = AddressBar.Text;
            }
            else if (Properties.Settings.Default.DockItem9 == "")
            {
                Properties.Settings.Default.DockItem9 = AddressBar.Text;
            }
            else if (Properties.Settings.Default.DockItem10 == "")
            {
                Properties.Settings.Default.DockItem10 = AddressBar.Text;
            }
            else if (Properties.Settings.Default.DockItem11 == "")
            {
                Properties.Settings.Default.DockItem11 = AddressBar.Text;
            }
            else if (Properties.Settings.Default.DockItem12 == "")
            {
                Properties.Settings.Default.DockItem12 = AddressBar.Text;
            }
            else if (Properties.Settings.Default.DockItem13 == "")
            {
                Properties.Settings.Default.DockItem13 = AddressBar.Text;
            }
            else if (Properties.Settings.Default.DockItem14 == "")
            {
                Properties.Settings.Default.DockItem14 = AddressBar.Text;
            }
            else if (Properties.Settings.Default.DockItem15 == "")
            {
                Properties.Settings.Default.DockItem15 = AddressBar.Text;
            }
            else if (Properties.Settings.Default.DockItem16 == "")
            {
                Properties.Settings.Default.DockItem16 = AddressBar.Text;
            }
            else if (Properties.Settings.Default.DockItem17 == "")
            {
                Properties.Settings.Default.DockItem17 = AddressBar.Text;
            }
            else if (Properties.Settings.Default.DockItem18 == "")
            {
                Properties.Settings.Default.DockItem18 = AddressBar.Text;
            }
            else if (Properties.Settings.Default.DockItem19 == "")
            {
                Properties.Settings.Default.DockItem19 = AddressBar.Text;
            }
            else if (Properties.Settings.Default.DockItem20 == "")
            {
                Properties.Settings.Default.DockItem20 = AddressBar.Text;
            }
            // The settings are saved before CreateDockItems, so the dock is rebuilt after the
            // change has been stored.
            Properties.Settings.Default.Save();
            CreateDockItems();
        }


        //Dock options
        private void BeginAdvertise()
        {
            // Show is modeless, so the caller carries on while the Advertisement form stays open.
            Advertisement formAdd = new Advertisement();
            formAdd.Show();
            
            
        }
        private void menuItem1_Click(object sender, EventArgs e)
        {
            // ShowDialog blocks until the dialog closes. Because of that, CreateDockItems rebuilds
            // the dock only after any edits made in it.
            CustomizeWebApps cApps = new CustomizeWebApps();
            cApps.ShowDialog();
            CreateDockItems();
        }
        private void menuItem2_Click(object sender, EventArgs e)
        {
            // The dock change itself is left to dockTimer. DockEnabled is stored as the string
            // "No", not as a bool, and is saved straight away.
            dockTimer.Enabled = true;
            Properties.Settings.Default.DockEnabled = "No";
            Properties.Settings.Default.Save();
        }

        //Refresh
        private void menuItem5_Click(object sender, EventArgs e)
        {
            // Both the timer start and the checkbox change are inside the try. If either throws,
            // the error report dialog is shown instead.
            try
            {
                shelfHideTimer.Enabled = true;
                shelvesCheckBox.Checked = false;
            }
            catch
            {
                ErrorReport eReport = new ErrorReport();
                eReport.ShowDialog();
            }
        }
        private void menuItem4_Click(object sender, EventArgs e)
        {
            // Only starts restoreTimer; the restore happens on its ticks.
            restoreTimer.Enabled = true;
        }

        //Load web tabs
        private void menuItem3_Click(object sender, EventArgs e)
        {
            // The classic tabs are created before ClassicTabs is set to true and saved. Handlers
            // that test ClassicTabs therefore see classic mode only once the tabs exist. The
            // checkbox is then set from the saved setting.
            CreateWebKitClassicTabs();
            Properties.Settings.Default.ClassicTabs = true;
            Properties.Settings.Default.Save();
            classicTabsCheckBox.Checked = Properties.Settings.Default.ClassicTabs;

        }

        private void menuItem6_Click(object sender, EventArgs e)
        {
            AccountOptions accountForm = new AccountOptions();
            // The third tab is selected before ShowDialog, so the account form opens on that page.
            accountForm.tabControl1.SelectedTab = accountForm.tabPage3;
            accountForm.ShowDialog();
        }
        private void menuItem7_Click(object sender, EventArgs e)
        {
            // Only starts syncTimer; the sync happens on its ticks.
            syncTimer.Enabled = true;
        }
        private void menuItem8_Click(object sender, EventArgs e)
        {
            // Bookmarks menu entry; the work is done by ShowBookmarks.
            ShowBookmarks();
        }    //Bookmarks
        private void menuItem9_Click(object sender, EventArgs e)
        {
           // Only starts dockShowTimer; what it shows appears on its ticks.
           dockShowTimer.Enabled = true;
        }    //Downloads
        private void menuItem10_Click(object sender, EventArgs e)
        {
            // Only starts shelfShowTimer; the shelf appears on its ticks.
            shelfShowTimer.Enabled = true;
        }   //Shelf Manager
        private void menuItem11_Click(object sender, EventArgs e)
        {
            // Same steps as menuItem3_Click, except that classicTabsCheckBox is not updated here.
            CreateWebKitClassicTabs();
            Properties.Settings.Default.ClassicTabs = true;
            Properties.Settings.Default.Save();
        }   //Classic Tabs   
       private void menuItem12_Click(object sender, EventArgs e)
       {
           // Preferences is shown modally. This handler reloads nothing after the dialog closes.
           Preferences pref = new Preferences();
           pref.ShowDialog();
           
       }   //Opens preference dialog



        //Loads theme
        private void LoadTheme()
        {
            // With the theme set to "Default", no image is changed and the controls keep their
            // current images. Any other name is used as a folder: a theme named "Blue" reads
            // VirtualStore/Themes/Blue/Toolbar.png and so on, relative to the working directory.
            if (Properties.Settings.Default.Theme != "Default")
            {
                // The images are assigned one at a time. If a file is missing, Image.FromFile
                // throws at that line: controls earlier in the list already show the new theme,
                // and later ones keep their previous images.
                try
                {

                    toolbar.BackgroundImage = Image.FromFile("VirtualStore/Themes/" + Properties.Settings.Default.Theme + "/Toolbar.png");
                    Pearl.Image = Image.FromFile("VirtualStore/Themes/" + Properties.Settings.Default.Theme + "/ApplicationButton_Normal.png");
                    Pearl.HoverImage = Image.FromFile("VirtualStore/Themes/" + Properties.Settings.Default.Theme + "/ApplicationButton_Hover.png");
                    applicationMenuBrand.BackgroundImage = Image.FromFile("VirtualStore/Themes/" + Properties.Settings.Default.Theme + "/MenuBrand.png");
                    backButton.Image = Image.FromFile("VirtualStore/Themes/" + Properties.Settings.Default.Theme + "/btnBack.png");
                    forwardButton.Image = Image.FromFile("VirtualStore/Themes/" + Properties.Settings.Default.Theme + "/btnForward.png");
                    StopRefreshButton.Image = Image.FromFile("VirtualStore/Themes/" + Properties.Settings.Default.Theme + "/btnReload.png");
                    bookmarksButton.Image = Image.FromFile("VirtualStore/Themes/" + Properties.Settings.Default.Theme + "/btnBookmarks.png");
                    homeButton.Image = Image.FromFile("VirtualStore/Themes/" + Properties.Settings.Default.Theme + "/btnHome.png");
                    newTabButton.Image = Image.FromFile("VirtualStore/Themes/" + Properties.Settings.Default.Theme + "/btnTabs.png");
                    toolsButton.Image = Image.FromFile("VirtualStore/Themes/" + Properties.Settings.Default.Theme + "/btnTools.png");
                    applicationButtonDrop.Image = Image.FromFile("VirtualStore/Themes/" + Properties.Settings.Default.Theme + "/ApplicationButtonDrop.png");
                    applicationMenuCommands.BackgroundImage = Image.FromFile("VirtualStore/Themes/" + Properties.Settings.Default.Theme + "/ApplicationMenuCommandBackground.png");
                    hub.BackgroundImage = Image.FromFile("VirtualStore/Themes/" + Properties.Settings.Default.Theme + "/HubBackground.png");
                    bubbleBar1.BackgroundImage = Image.FromFile("VirtualStore/Themes/" + Properties.Settings.Default.Theme + "/SharedGradient.png");
                    shelfPane.BackgroundImage = Image.FromFile("VirtualStore/Themes/" + Properties.Settings.Default.Theme + "/SharedGradient.png");
                    // shelftabbg.png is loaded once per shelf, so each of the nine shelves gets
                    // its own Image object from the same file.
                    Shelf1.BackgroundImage = Image.FromFile("VirtualStore/Themes/" + Properties.Settings.Default.Theme + "/shelftabbg.png");
                    Shelf2.BackgroundImage = Image.FromFile("VirtualStore/Themes/" + Properties.Settings.Default.Theme + "/shelftabbg.png");
                    Shelf3.BackgroundImage = Image.FromFile("VirtualStore/Themes/" + Properties.Settings.Default.Theme + "/shelftabbg.png");
                    Shelf4.BackgroundImage = Image.FromFile("VirtualStore/Themes/" + Properties.Settings.Default.Theme + "/shelftabbg.png");
                    Shelf5.BackgroundImage = Image.FromFile("VirtualStore/Themes/" + Properties.Settings.Default.Theme + "/shelftabbg.png");
                    Shelf6.BackgroundImage = Image.FromFile("VirtualStore/Themes/" + Properties.Settings.Default.Theme + "/shelftabbg.png");
                    Shelf7.BackgroundImage = Image.FromFile("VirtualStore/Themes/" + Properties.Settings.Default.Theme + "/shelftabbg.png");
                    Shelf8.BackgroundImage = Image.FromFile("VirtualStore/Themes/" + Properties.Settings.Default.Theme + "/shelftabbg.png");
                    Shelf9.BackgroundImage = Image.FromFile("VirtualStore/Themes/" + Properties.Settings.Default.Theme + "/shelftabbg.png");

                }
                catch
                {
                    MessageBox.Show("Theme load failure. Resources may be missing in the selected theme or it is incompatible with this version of Element Browser.");
                }

            }
        }

          #region Comment

        //Search web comp
        private void StaticURL_TextChanged(object sender, EventArgs e)
        {

            // Runs when an address is picked in the drop-down. If the hub is showing, it is
            // replaced by Tab1Browser first. Tab1Browser is first sent to a search for the text, and the Tab1Browser
            // check just below then sends it to the picked address instead.
            if (hub.Visible == true)
            {
                hub.Hide();
                Tab1Browser.Show();
                Tab1Browser.Navigate("http://www." + Properties.Settings.Default.MySearchEngine + ".com/search?q=" + Uri.EscapeDataString(this.AddressBar.Text));
                if (Properties.Settings.Default.ClassicTabs == true)
                {
                    // In this branch the classic tab searches Google for
                    // urlSuggestions.SearchText, not for the address box text.
                    selectedClassicTab.browser.Navigate("http://www.google.com/search?q=" + Uri.EscapeDataString(urlSuggestions.SearchText.Text));
                }
            }

            // As with Enter, Go and the home button, only the first visible browser found is
            // navigated.
            if (Tab1Browser.Visible == true)
            {
                
                // With the hub just hidden, Tab1Browser is now visible. So this line replaces the
                // search started above with the picked address.
                Tab1Browser.Navigate(urlSuggestions.StaticURL.Text);

            }
            else if (Tab2Browser.Visible == true)
            {
             
                Tab2Browser.Navigate(urlSuggestions.StaticURL.Text);
              
            }
            else if (Tab3Browser.Visible == true)
            {
          
                Tab3Browser.Navigate(urlSuggestions.StaticURL.Text);
               
            }
            else if (Tab4Browser.Visible == true)
            {
             
                Tab4Browser.Navigate(urlSuggestions.StaticURL.Text);
                
            }
            else if (Tab5Browser.Visible == true)
            {
                
                Tab5Browser.Navigate(urlSuggestions.StaticURL.Text);
                 
            }
            else if (Tab6Browser.Visible == true)
            {
              
                Tab6Browser.Navigate(urlSuggestions.StaticURL.Text);
                
            }
            else if (Tab7Browser.Visible == true)
            {
          
                Tab7Browser.Navigate(urlSuggestions.StaticURL.Text);
                 
            }

            else if (Tab8Browser.Visible == true)
            {

                Tab8Browser.Navigate(urlSuggestions.StaticURL.Text);
            }
            else if (Tab9Browser.Visible == true)
            {

                Tab9Browser.Navigate(urlSuggestions.StaticURL.Text);
            }
            // selectedClassicTab.browser exists only when classic tabs have been created. Any failure is swallowed
            // so typing is not interrupted.
            try
            {
                // This runs after the numbered chain, so the classic tab and one numbered browser
                // can both load the address.
                selectedClassicTab.browser.Navigate(urlSuggestions.StaticURL.Text);
            }
            catch
            {
                
            }
        }

        //Searches for whatever is located in the address box
        private void SearchWeb_Click(object sender, EventArgs e)
        {
            // The hub branch works as in StaticURL_TextChanged. Tab1Browser becomes visible here,
            // so the Tab1Browser check below issues the same search again. The classic tab is
            // likewise navigated again at the end.
            if (hub.Visible == true)
            {
                hub.Hide();
                Tab1Browser.Show();
                Tab1Browser.Navigate("http://www." + Properties.Settings.Default.MySearchEngine + ".com/search?q=" + Uri.EscapeDataString(this.AddressBar.Text));
                if (Properties.Settings.Default.ClassicTabs == true)
                {
                    // The classic tab always searches Google with urlSuggestions.SearchText, whatever
                    // engine is set.
                    selectedClassicTab.browser.Navigate("http://www.google.com/search?q=" + Uri.EscapeDataString(urlSuggestions.SearchText.Text));
                }
            }

            // Unlike the else-if chains elsewhere in this class, these are separate ifs. Every
            // visible numbered browser runs the search, not only the first one found.
            if (Tab1Browser.Visible == true)
            {
                Tab1Browser.Navigate("http://www." + Properties.Settings.Default.MySearchEngine + ".com/search?q=" + Uri.EscapeDataString(this.AddressBar.Text));

            }
            if (Tab2Browser.Visible == true)
            {
              
                Tab2Browser.Navigate("http://www." + Properties.Settings.Default.MySearchEngine + ".com/search?q=" + Uri.EscapeDataString(this.AddressBar.Text));

              
            }
            if (Tab3Browser.Visible == true)
            {
              
                Tab3Browser.Navigate("http://www." + Properties.Settings.Default.MySearchEngine + ".com/search?q=" + Uri.EscapeDataString(this.AddressBar.Text));

               
            }
            if (Tab4Browser.Visible == true)
            {
               
                Tab4Browser.Navigate("http://www." + Properties.Settings.Default.MySearchEngine + ".com/search?q=" + Uri.EscapeDataString(this.AddressBar.Text));
            
            }
            if (Tab5Browser.Visible == true)
            {
              
                // Every numbered browser builds the same URL from MySearchEngine and the address
                // box text, so the engine is always read from the setting at click time.
                Tab5Browser.Navigate("http://www."+Properties.Settings.Default.MySearchEngine+".com/search?q=" + Uri.EscapeDataString(this.AddressBar.Text));
            
            }
            if (Tab6Browser.Visible == true)
            {
               
                Tab6Browser.Navigate("http://www." + Properties.Settings.Default.MySearchEngine + ".com/search?q=" + Uri.EscapeDataString(this.AddressBar.Text));
              
            }
            if (Tab7Browser.Visible == true)
            {
               
                Tab7Browser.Navigate("http://www." + Properties.Settings.Default.MySearchEngine + ".com/search?q=" + Uri.EscapeDataString(this.AddressBar.Text));

            
            }

            if (Tab8Browser.Visible == true)
            {

                Tab8Browser.Navigate("http://www." + Properties.Settings.Default.MySearchEngine + ".com/search?q=" + Uri.EscapeDataString(this.AddressBar.Text));

            }
            if (Tab9Browser.Visible == true)
            {

                Tab9Browser.Navigate("http://www." + Properties.Settings.Default.MySearchEngine + ".com/search?q=" + Uri.EscapeDataString(this.AddressBar.Text));

            }

            // The classic tab again gets a Google search with urlSuggestions.SearchText, after the
            // numbered browsers have been handled.
            if (Properties.Settings.Default.ClassicTabs == true)
            {
                selectedClassicTab.browser.Navigate("http://www.google.com/search?q=" + Uri.EscapeDataString(urlSuggestions.SearchText.Text));
            }
      
        }

        private void buttonItem55_Click_1(object sender, EventArgs e)
        {

        }

        #endregion //Comment
        #region Designer Events
        /// <summary>
        /// Double-clicking the shelf area adds a tab, using the same steps as buttonX24_Click: a
        /// WebBrowserTabPage in classic mode, otherwise the next tab after LastSpawnedTab.
        /// </summary>
        private void pnlShelfs_MouseDoubleClick(object sender, EventArgs e)
        {
            HideMainMenu();
            if (shelfPane.Visible == false)
            {
                shelfShowTimer.Enabled = true;
            }
            if (Properties.Settings.Default.ClassicTabs  == true)
            {
                WebBrowserTabPage wbTp = new WebBrowserTabPage();
                classicTabs.TabPages.Add(wbTp);
            }
            else
            {
                if (Shelf2.Visible == true)
                {

                    if (Properties.Settings.Default.LastSpawnedTab == "2")
                    {
                        OpenTab3();
                    }
                    else if (Properties.Settings.Default.LastSpawnedTab == "3")
                    {
                        OpenTab4();
                    }
                    else if (Properties.Settings.Default.LastSpawnedTab == "4")
                    {
                        OpenTab5();
                    }
                    else if (Properties.Settings.Default.LastSpawnedTab == "5")
                    {
                        OpenTab6();
                    }
                    else if (Properties.Settings.Default.LastSpawnedTab == "6")
                    {
                        OpenTab7();
                    }
                    else if (Properties.Settings.Default.LastSpawnedTab == "7")
                    {
                        OpenTab8();
                    }
                    else if (Properties.Settings.Default.LastSpawnedTab == "8")
                    {
                        OpenTab9();
                    }
                    else if (Properties.Settings.Default.LastSpawnedTab == "9")
                    {
                        // With LastSpawnedTab equal to "9", no tab is opened; the user is asked
                        // about classic tabs instead, just as from the new-tab button.
                        AskForClassic();
                    }

                }
                else
                {
                    OpenTab2();
                }
            }
        }
        #endregion

        /// <summary>
        /// Standard dispose pattern: disposing is true when called through Dispose() and false from
        /// the finalizer. Managed components are touched only in the true case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only components is disposed here; base.Dispose still has to run afterwards to release the
            // form itself.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
