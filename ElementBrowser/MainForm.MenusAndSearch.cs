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
        void buttonX23_Click(object sender, EventArgs e)
        {
            // When the hub is showing, it is swapped for the first browser before the visibility
            // checks below. That way the homepage loads into CD0A0 and not into a hidden control.
            if (kl.Visible)
            {
                kl.Hide();
                CD0A0.Show();
                CD0A0.BringToFront();
            }
            HideMainMenu();
            // Reads the homepage file on every click, relative to the working directory. If the
            // file is missing, the error report is shown and nothing below runs. The text is also
            // left in the address box.
            try
            {
                B0AAA.Text = File.ReadAllText("VirtualStore\\Pref\\Homepage.pref");
            }
            catch
            {
                ErrorReport eReport = new ErrorReport();
                eReport.ShowDialog();
                return;
            }
            // Only the first visible browser in this chain is navigated. The zoom browser and the
            // classic tab browser are handled separately and can load the homepage as well.
            if (CD0A0.Visible == true)
            {
                CD0A0.Navigate(B0AAA.Text);
            }
            else if (B2AAA.Visible == true)
            {
                B2AAA.Navigate(B0AAA.Text);
            }
            else if (wn.Visible == true)
            {
                wn.Navigate(B0AAA.Text);
            }
            else if (wo.Visible == true)
            {
                wo.Navigate(B0AAA.Text);
            }
            else if (wp.Visible == true)
            {
                wp.Navigate(B0AAA.Text);
            }
            else if (wq.Visible == true)
            {
                wq.Navigate(B0AAA.Text);
            }
            else if (wr.Visible == true)
            {
                wr.Navigate(B0AAA.Text);
            }
            if (oh.Visible == true)
            {
                oh.Navigate(B0AAA.Text);
            }
            // In classic tab mode the current classic tab also loads the homepage, whatever the
            // other browsers are doing.
            if (Properties.Settings.Default.ClassicTabs == true)
            {
                kk.browser.Navigate(B0AAA.Text);
            }
        }
        
        void buttonX24_Click(object sender, EventArgs e)
        {
            HideMainMenu();
            // Enables se when li is hidden, so the shelf comes back when a tab is added.
            if (li.Visible == false)
            {
                se.Enabled = true;
            }
            if (Properties.Settings.Default.ClassicTabs == true)
            {
                WebBrowserTabPage wbTp = new WebBrowserTabPage();
                wu.TabPages.Add(wbTp);
            }
            else
            {
               
                // lm showing means a tab beyond the first is already open. Otherwise the next tab
                // to open is tab 2.
                if (lm.Visible == true)
                {

                    // LastSpawnedTab holds the number of the last tab opened, as a string, and the
                    // next one is opened. With tab 9 open, nine tabs is the ceiling: the user is
                    // asked to switch to classic tabs. Any value outside "2" to "9" opens nothing.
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
                        AskForClassic();
                    }

                }
                else
                {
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
          C90A0.Hide();
            
        }

        //Close summary changer
        private void linkLabel11_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            qn.Hide();
        }

        //Loads url into zoom browser
        private void linkLabel12_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            oh.Navigate(CD0A0.Url.ToString());
            oh.Show();
            // An empty percentage, or text that is not a whole number, only shows a message. The
            // zoom browser has already been navigated and shown, and the panel still animates away.
            int percent;
            if (!int.TryParse(pz.Text, out percent))
            {
                MessageBox.Show("Percentage must be a value above 0!");
            }
            else
            {
                oh.Zoom(percent);
            }
            // The flag is set before AnimateWindow because it picks which flag set is passed.
            CAAA0 = true;
            // Win32 AnimateWindow flags. With CAAA0 set to true just above, the flag pair from the
            // true branch is always the one used here. 0x00080000 in the other branch hides the
            // window.
            AnimateWindow(qm.Handle, 200, ᙄ | (CAAA0 ? 0x00040000 | 0x00000002 : 0x00080000));
            qm.Hide();

        }

        #endregion //Handles all page loaders and tab placements, tab loaders are exceptions
        private void buttonX1_Click(object sender, EventArgs e)
        {

        }
        //Stops all browsers and opens the download manager
        private void webKitBrowser1_DownloadBegin(object sender, WebKit.FileDownloadBeginEventArgs e)
        {
            // Every browser is stopped before the download manager opens, so no page keeps loading
            // while the download is handed off.
            CD0A0.Stop();
            B2AAA.Stop();
            wn.Stop();
            wo.Stop();
            wp.Stop();
            wq.Stop();
            wr.Stop();
            ws.Stop();
            wt.Stop();
            // kk only holds a browser once classic tabs have been created. Any failure while
            // stopping it is ignored so the download manager still opens.
            try
            {

                kk.browser.Stop();
            }
            catch
            {
                
            }
           
            km.ShowForm();
        }

        //Copies whatever text is selected
        private void buttonItem34_Click(object sender, EventArgs e)
        {
            string tmp = CD0A0.SelectedText.ToString();
            // Passing true keeps the text on the clipboard after the application exits.
            Clipboard.SetDataObject(tmp, true);
            // Trim returns a new string that is discarded, so the selection is unchanged.
            CD0A0.SelectedText.Trim();

        }

        //Copies whatever text is selected
        private void buttonItem35_Click(object sender, EventArgs e)
        {
            string tmp = CD0A0.SelectedText.ToString();
            Clipboard.SetDataObject(tmp, true);
        }

        private void buttonItem36_Click(object sender, EventArgs e)
        {
          
        }

        //Adds item to dock
        private void pinThisSiteToDockToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The site goes into the first empty slot of the twenty. A slot counts as empty only
            // when it equals "". When all twenty are taken, nothing is stored, yet the settings
            // are still saved and the dock rebuilt.
            if (Properties.Settings.Default.DockItem1 == "")
            {
                Properties.Settings.Default.DockItem1 = B0AAA.Text;
            }
            else if (Properties.Settings.Default.DockItem2 == "")
            {
                Properties.Settings.Default.DockItem2 = B0AAA.Text;
            }
            else if (Properties.Settings.Default.DockItem3 == "")
            {
                Properties.Settings.Default.DockItem3 = B0AAA.Text;
            }
            else if (Properties.Settings.Default.DockItem4 == "")
            {
                Properties.Settings.Default.DockItem4 = B0AAA.Text;
            }
            else if (Properties.Settings.Default.DockItem5 == "")
            {
                Properties.Settings.Default.DockItem5 = B0AAA.Text;
            }
            else if (Properties.Settings.Default.DockItem6 == "")
            {
                Properties.Settings.Default.DockItem6 = B0AAA.Text;
            }
            else if (Properties.Settings.Default.DockItem7 == "")
            {
                Properties.Settings.Default.DockItem7 = B0AAA.Text;
            }
            else if (Properties.Settings.Default.DockItem8 == "")
            {
                Properties.Settings.Default.DockItem8 = B0AAA.Text;
            }
            else if (Properties.Settings.Default.DockItem9 == "")
            {
                Properties.Settings.Default.DockItem9 = B0AAA.Text;
            }
            else if (Properties.Settings.Default.DockItem10 == "")
            {
                Properties.Settings.Default.DockItem10 = B0AAA.Text;
            }
            else if (Properties.Settings.Default.DockItem11 == "")
            {
                Properties.Settings.Default.DockItem11 = B0AAA.Text;
            }
            else if (Properties.Settings.Default.DockItem12 == "")
            {
                Properties.Settings.Default.DockItem12 = B0AAA.Text;
            }
            else if (Properties.Settings.Default.DockItem13 == "")
            {
                Properties.Settings.Default.DockItem13 = B0AAA.Text;
            }
            else if (Properties.Settings.Default.DockItem14 == "")
            {
                Properties.Settings.Default.DockItem14 = B0AAA.Text;
            }
            else if (Properties.Settings.Default.DockItem15 == "")
            {
                Properties.Settings.Default.DockItem15 = B0AAA.Text;
            }
            else if (Properties.Settings.Default.DockItem16 == "")
            {
                Properties.Settings.Default.DockItem16 = B0AAA.Text;
            }
            else if (Properties.Settings.Default.DockItem17 == "")
            {
                Properties.Settings.Default.DockItem17 = B0AAA.Text;
            }
            else if (Properties.Settings.Default.DockItem18 == "")
            {
                Properties.Settings.Default.DockItem18 = B0AAA.Text;
            }
            else if (Properties.Settings.Default.DockItem19 == "")
            {
                Properties.Settings.Default.DockItem19 = B0AAA.Text;
            }
            else if (Properties.Settings.Default.DockItem20 == "")
            {
                Properties.Settings.Default.DockItem20 = B0AAA.Text;
            }
            // Saving before CreateDockItems means the rebuilt dock reads the new slot.
            Properties.Settings.Default.Save();
            CreateDockItems();
        }


        //Dock options
        private void BeginAdvertise()
        {
            Advertisement formAdd = new Advertisement();
            formAdd.Show();
            
            
        }
        private void menuItem1_Click(object sender, EventArgs e)
        {
            CustomizeWebApps cApps = new CustomizeWebApps();
            cApps.ShowDialog();
            // The dock is rebuilt after the dialog closes, so changes made in it show at once.
            CreateDockItems();
        }
        private void menuItem2_Click(object sender, EventArgs e)
        {
            so.Enabled = true;
            // The dock setting is stored as the string "No" rather than a boolean.
            Properties.Settings.Default.DockEnabled = "No";
            Properties.Settings.Default.Save();
        }

        //Refresh
        private void menuItem5_Click(object sender, EventArgs e)
        {
            try
            {
                // Any failure while toggling these controls opens the error report dialog instead
                // of propagating.
                C10A0.Enabled = true;
                C0AA0.Checked = false;
            }
            catch
            {
                ErrorReport eReport = new ErrorReport();
                eReport.ShowDialog();
            }
        }
        private void menuItem4_Click(object sender, EventArgs e)
        {
            su.Enabled = true;
        }

        //Load web tabs
        private void menuItem3_Click(object sender, EventArgs e)
        {
            CreateWebKitClassicTabs();
            // The setting is saved right after the tabs are created, so the next start uses
            // classic tabs. The check box is then read back from the saved value to stay in step.
            Properties.Settings.Default.ClassicTabs = true;
            Properties.Settings.Default.Save();
            wv.Checked = Properties.Settings.Default.ClassicTabs;

        }

        private void menuItem6_Click(object sender, EventArgs e)
        {
            AccountOptions accountForm = new AccountOptions();
            // The account dialog opens on its third page instead of its default one.
            accountForm.tabControl1.SelectedTab = accountForm.tabPage3;
            accountForm.ShowDialog();
        }
        private void menuItem7_Click(object sender, EventArgs e)
        {
            C20A0.Enabled = true;
        }
        private void menuItem8_Click(object sender, EventArgs e)
        {
            ShowBookmarks();
        }    //Bookmarks
        private void menuItem9_Click(object sender, EventArgs e)
        {
           sk.Enabled = true;
        }    //Downloads
        private void menuItem10_Click(object sender, EventArgs e)
        {
            se.Enabled = true;
        }   //Shelf Manager
        private void menuItem11_Click(object sender, EventArgs e)
        {
            CreateWebKitClassicTabs();
            Properties.Settings.Default.ClassicTabs = true;
            Properties.Settings.Default.Save();
        }   //Classic Tabs   
       private void menuItem12_Click(object sender, EventArgs e)
       {
           Preferences pref = new Preferences();
           pref.ShowDialog();
           
       }   //Opens preference dialog



        //Loads theme
        private void LoadTheme()
        {
            // The "Default" theme uses the images already on the controls, so nothing is loaded.
            if (Properties.Settings.Default.Theme != "Default")
            {
                try
                {

                    // These paths start with a backslash, so they resolve from the root of the
                    // current drive. The homepage file above is read relative to the working
                    // directory. Each theme is a folder named after the Theme setting, holding
                    // fixed file names.
                    kq.BackgroundImage = Image.FromFile("VirtualStore/Themes/" + Properties.Settings.Default.Theme + "/Toolbar.png");
                    xv.Image = Image.FromFile("VirtualStore/Themes/" + Properties.Settings.Default.Theme + "/ApplicationButton_Normal.png");
                    xv.HoverImage = Image.FromFile("VirtualStore/Themes/" + Properties.Settings.Default.Theme + "/ApplicationButton_Hover.png");
                    yi.BackgroundImage = Image.FromFile("VirtualStore/Themes/" + Properties.Settings.Default.Theme + "/MenuBrand.png");
                    xw.Image = Image.FromFile("VirtualStore/Themes/" + Properties.Settings.Default.Theme + "/btnBack.png");
                    xx.Image = Image.FromFile("VirtualStore/Themes/" + Properties.Settings.Default.Theme + "/btnForward.png");
                    xy.Image = Image.FromFile("VirtualStore/Themes/" + Properties.Settings.Default.Theme + "/btnReload.png");
                    xz.Image = Image.FromFile("VirtualStore/Themes/" + Properties.Settings.Default.Theme + "/btnBookmarks.png");
                    ya.Image = Image.FromFile("VirtualStore/Themes/" + Properties.Settings.Default.Theme + "/btnHome.png");
                    yb.Image = Image.FromFile("VirtualStore/Themes/" + Properties.Settings.Default.Theme + "/btnTabs.png");
                    wx.Image = Image.FromFile("VirtualStore/Themes/" + Properties.Settings.Default.Theme + "/btnTools.png");
                    yg.Image = Image.FromFile("VirtualStore/Themes/" + Properties.Settings.Default.Theme + "/ApplicationButtonDrop.png");
                    yh.BackgroundImage = Image.FromFile("VirtualStore/Themes/" + Properties.Settings.Default.Theme + "/ApplicationMenuCommandBackground.png");
                    kl.BackgroundImage = Image.FromFile("VirtualStore/Themes/" + Properties.Settings.Default.Theme + "/HubBackground.png");
                    bubbleBar1.BackgroundImage = Image.FromFile("VirtualStore/Themes/" + Properties.Settings.Default.Theme + "/SharedGradient.png");
                    li.BackgroundImage = Image.FromFile("VirtualStore/Themes/" + Properties.Settings.Default.Theme + "/SharedGradient.png");
                    lj.BackgroundImage = Image.FromFile("VirtualStore/Themes/" + Properties.Settings.Default.Theme + "/shelftabbg.png");
                    lm.BackgroundImage = Image.FromFile("VirtualStore/Themes/" + Properties.Settings.Default.Theme + "/shelftabbg.png");
                    C3AA0.BackgroundImage = Image.FromFile("VirtualStore/Themes/" + Properties.Settings.Default.Theme + "/shelftabbg.png");
                    B4AAA.BackgroundImage = Image.FromFile("VirtualStore/Themes/" + Properties.Settings.Default.Theme + "/shelftabbg.png");
                    ni.BackgroundImage = Image.FromFile("VirtualStore/Themes/" + Properties.Settings.Default.Theme + "/shelftabbg.png");
                    B7AAA.BackgroundImage = Image.FromFile("VirtualStore/Themes/" + Properties.Settings.Default.Theme + "/shelftabbg.png");
                    nm.BackgroundImage = Image.FromFile("VirtualStore/Themes/" + Properties.Settings.Default.Theme + "/shelftabbg.png");
                    ot.BackgroundImage = Image.FromFile("VirtualStore/Themes/" + Properties.Settings.Default.Theme + "/shelftabbg.png");
                    pa.BackgroundImage = Image.FromFile("VirtualStore/Themes/" + Properties.Settings.Default.Theme + "/shelftabbg.png");

                }
                catch
                {
                    // Any missing or unreadable image stops the loading. Images assigned before
                    // the failure stay, so the theme can end up half applied.
                    MessageBox.Show("Theme load failure. Resources may be missing in the selected theme or it is incompatible with this version of Element Browser.");
                }

            }
        }

          #region Comment

        //Search web comp
        private void StaticURL_TextChanged(object sender, EventArgs e)
        {

            // Runs when an address is picked in the drop-down. If the hub is showing, it is
            // replaced by CD0A0 first. CD0A0 is first sent to a search for the text, and the CD0A0
            // check just below then sends it to the picked address instead.
            if (kl.Visible == true)
            {
                kl.Hide();
                CD0A0.Show();
                CD0A0.Navigate("http://www." + Properties.Settings.Default.MySearchEngine + ".com/search?q=" + Uri.EscapeDataString(this.B0AAA.Text));
                if (Properties.Settings.Default.ClassicTabs == true)
                {
                    kk.browser.Navigate("http://www.google.com/search?q=" + Uri.EscapeDataString(C01A0.SearchText.Text));
                }
            }

            // As with Enter, Go and the home button, only the first visible browser found is
            // navigated.
            if (CD0A0.Visible == true)
            {
                
                CD0A0.Navigate(C01A0.StaticURL.Text);

            }
            else if (B2AAA.Visible == true)
            {
             
                B2AAA.Navigate(C01A0.StaticURL.Text);
              
            }
            else if (wn.Visible == true)
            {
          
                wn.Navigate(C01A0.StaticURL.Text);
               
            }
            else if (wo.Visible == true)
            {
             
                wo.Navigate(C01A0.StaticURL.Text);
                
            }
            else if (wp.Visible == true)
            {
                
                wp.Navigate(C01A0.StaticURL.Text);
                 
            }
            else if (wq.Visible == true)
            {
              
                wq.Navigate(C01A0.StaticURL.Text);
                
            }
            else if (wr.Visible == true)
            {
          
                wr.Navigate(C01A0.StaticURL.Text);
                 
            }

            else if (ws.Visible == true)
            {

                ws.Navigate(C01A0.StaticURL.Text);
            }
            else if (wt.Visible == true)
            {

                wt.Navigate(C01A0.StaticURL.Text);
            }
            // kk.browser exists only when classic tabs have been created. Any failure is swallowed
            // so typing is not interrupted.
            try
            {
                kk.browser.Navigate(C01A0.StaticURL.Text);
            }
            catch
            {
                
            }
        }

        //Searches for whatever is located in the address box
        private void SearchWeb_Click(object sender, EventArgs e)
        {
            if (kl.Visible == true)
            {
                kl.Hide();
                CD0A0.Show();
                CD0A0.Navigate("http://www." + Properties.Settings.Default.MySearchEngine + ".com/search?q=" + Uri.EscapeDataString(this.B0AAA.Text));
                if (Properties.Settings.Default.ClassicTabs == true)
                {
                    // The classic tab always searches Google with C01A0.SearchText, whatever
                    // engine is set.
                    kk.browser.Navigate("http://www.google.com/search?q=" + Uri.EscapeDataString(C01A0.SearchText.Text));
                }
            }

            // Each visible browser gets the same search, checked one by one, so several can load
            // it at once.
            if (CD0A0.Visible == true)
            {
                CD0A0.Navigate("http://www." + Properties.Settings.Default.MySearchEngine + ".com/search?q=" + Uri.EscapeDataString(this.B0AAA.Text));

            }
            if (B2AAA.Visible == true)
            {
              
                B2AAA.Navigate("http://www." + Properties.Settings.Default.MySearchEngine + ".com/search?q=" + Uri.EscapeDataString(this.B0AAA.Text));

              
            }
            if (wn.Visible == true)
            {
              
                wn.Navigate("http://www." + Properties.Settings.Default.MySearchEngine + ".com/search?q=" + Uri.EscapeDataString(this.B0AAA.Text));

               
            }
            if (wo.Visible == true)
            {
               
                wo.Navigate("http://www." + Properties.Settings.Default.MySearchEngine + ".com/search?q=" + Uri.EscapeDataString(this.B0AAA.Text));
            
            }
            if (wp.Visible == true)
            {
              
                wp.Navigate("http://www."+Properties.Settings.Default.MySearchEngine+".com/search?q=" + Uri.EscapeDataString(this.B0AAA.Text));
            
            }
            if (wq.Visible == true)
            {
               
                wq.Navigate("http://www." + Properties.Settings.Default.MySearchEngine + ".com/search?q=" + Uri.EscapeDataString(this.B0AAA.Text));
              
            }
            if (wr.Visible == true)
            {
               
                wr.Navigate("http://www." + Properties.Settings.Default.MySearchEngine + ".com/search?q=" + Uri.EscapeDataString(this.B0AAA.Text));

            
            }

            if (ws.Visible == true)
            {

                ws.Navigate("http://www." + Properties.Settings.Default.MySearchEngine + ".com/search?q=" + Uri.EscapeDataString(this.B0AAA.Text));

            }
            if (wt.Visible == true)
            {

                wt.Navigate("http://www." + Properties.Settings.Default.MySearchEngine + ".com/search?q=" + Uri.EscapeDataString(this.B0AAA.Text));

            }

            // This runs even when the block above already sent the classic tab to the same search.
            if (Properties.Settings.Default.ClassicTabs == true)
            {
                kk.browser.Navigate("http://www.google.com/search?q=" + Uri.EscapeDataString(C01A0.SearchText.Text));
            }
      
        }

        private void buttonItem55_Click_1(object sender, EventArgs e)
        {

        }

        #endregion //Comment
        #region Designer Events
        /// <summary>
        /// Double-clicking the shelf does the same as the new tab button. The tab numbering rules
        /// there apply here too.
        /// </summary>
        private void pnlShelfs_MouseDoubleClick(object sender, EventArgs e)
        {
            HideMainMenu();
            if (li.Visible == false)
            {
                se.Enabled = true;
            }
            if (Properties.Settings.Default.ClassicTabs  == true)
            {
                WebBrowserTabPage wbTp = new WebBrowserTabPage();
                wu.TabPages.Add(wbTp);
            }
            else
            {
                if (lm.Visible == true)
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

        protected override void Dispose(bool disposing)
        {
            // Only kp is disposed here; base.Dispose still has to run afterwards to release the
            // form itself.
            if (disposing && (kp != null))
            {
                kp.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
