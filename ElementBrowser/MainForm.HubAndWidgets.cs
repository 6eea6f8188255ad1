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
        private void UIFixer_Tick(object sender, EventArgs e)
        {
            vo.Enabled = true;
            // The bubbleBar1 test below always runs after this one and overwrites vn.Visible, so
            // bubbleBar1 alone decides it.
            if (BCAAA.Visible == true)
            {
                vn.Visible = false;
            }
            else
            {
                vn.Visible = true;
            }
            if (bubbleBar1.Visible == true)
            {
                vn.Visible = false;
            }
            else
            {
                vn.Visible = true;
            }
            // The drop-down tracks the width of ks on every tick.
            C01A0.Width = ks.Width;
            // C01A0 is forced hidden while yc is visible, which also clears its border and
            // background below.
            if (yc.Visible == true)
            {
                C01A0.Hide();
            }
            if (C01A0.Visible == true)
            {
                C01A0.BorderStyle = BorderStyle.FixedSingle;
            }
            else
            {
                C01A0.BorderStyle = BorderStyle.None;
            }
            if (C01A0.Visible == true)
            {
                C01A0.panel1.BackColor = Color.LightGray;
            }
            else
            {
                C01A0.panel1.BackColor = Color.Transparent;
            }
            // The size is only recomputed while the history drop-down is hidden, so it never
            // changes size while open.
            if (C01A0.Visible == false)
            {

                // These checks run from item 8 down and each one overwrites the last, so the
                // lowest-numbered empty entry sets the height. With items 1 to 5 filled and 6
                // empty, the checks for 8, 7 and 6 set 239, 215 and then 193. If all eight are
                // filled, the height stays as it was.
                if (Properties.Settings.Default.HistoryItem8 == "")
                {
                    C01A0.Height = 239;
                }
                if (Properties.Settings.Default.HistoryItem7 == "")
                {
                    C01A0.Height = 215;
                }
                if (Properties.Settings.Default.HistoryItem6 == "")
                {
                    C01A0.Height = 193;
                }
                if (Properties.Settings.Default.HistoryItem5 == "")
                {
                    C01A0.Height = 170;
                }
                if (Properties.Settings.Default.HistoryItem4 == "")
                {
                    C01A0.Height = 147;
                }
                if (Properties.Settings.Default.HistoryItem3 == "")
                {
                    C01A0.Height = 125;
                }
                if (Properties.Settings.Default.HistoryItem2 == "")
                {
                    C01A0.Height = 103;
                }
                if (Properties.Settings.Default.HistoryItem1 == "")
                {
                    C01A0.Height = 40;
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
                C10A0.Enabled = true;
                C0AA0.Checked = false;
            }
            catch (Exception)
            {
                var form = new ErrorReport();
                form.ShowDialog();
            }
        }
        private void restoreWindowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            su.Enabled = true;
        }
        /// <summary>
        /// Reopens the current address in oh, and then tells the user the view was switched.
        /// </summary>
        private void ForceBROKEN()
        {
            HideMainMenu();
            oh.Show();
            oh.Navigate(B0AAA.Text);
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
                HideMainMenu();
                if (vv.SelectedItem == "Bouncy Clock")
                {
                    System.Diagnostics.Process.Start("WidgetFramework.exe", "Widgets\\BouncyClock.widget");
                }
                if (vv.SelectedItem == "Calculator")
                {
                    System.Diagnostics.Process.Start("WidgetFramework.exe", "Widgets\\Calculator.widget");
                }
                if (vv.SelectedItem == "FacebookMini")
                {
                    System.Diagnostics.Process.Start("WidgetFramework.exe", "Widgets\\FacebookMini.widget");
                }
                if (vv.SelectedItem == "GoogleTranslate")
                {
                    System.Diagnostics.Process.Start("WidgetFramework.exe", "Widgets\\GoogleTranslate.widget");
                }
                if (vv.SelectedItem == "Mahjong")
                {
                    System.Diagnostics.Process.Start("WidgetFramework.exe", "Widgets\\Mahjong.widget");
                }
                if (vv.SelectedItem == "Phong")
                {
                    System.Diagnostics.Process.Start("WidgetFramework.exe", "Widgets\\Phong.widget");
                }
                if (vv.SelectedItem == "SnakeDX")
                {
                    System.Diagnostics.Process.Start("WidgetFramework.exe", "Widgets\\SnakeDX.widget");
                }
                if (vv.SelectedItem == "VideoDownloader")
                {
                    System.Diagnostics.Process.Start("WidgetFramework.exe", "Widgets\\VideoDownloader.widget");
                }
                if (vv.SelectedItem == "VirtualiPod")
                {
                    System.Diagnostics.Process.Start("WidgetFramework.exe", "Widgets\\VirtualiPod.widget");
                }
                if (vv.SelectedItem == "WeatherReader")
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
        /// The dock buttons navigate CD0A0 to their own TooltipText, which CreateDockItems filled
        /// from settings.
        /// </summary>
        private void DockButton10_Click(object sender, DevComponents.DotNetBar.ClickEventArgs e)
        {
            CD0A0.Navigate(vw.TooltipText);
        }
        /// <summary>
        /// An empty DockItem setting leaves its button hidden. Each button's TooltipText holds the
        /// address its click handler navigates to.
        /// </summary>
        private void CreateDockItems()
        {
            if (Properties.Settings.Default.DockItem1 != "")
            {
                mj.Visible = true;
            }
            if (Properties.Settings.Default.DockItem2 != "")
            {
                mn.Visible = true;
            }
            if (Properties.Settings.Default.DockItem3 != "")
            {
                mm.Visible = true;
            }
            if (Properties.Settings.Default.DockItem4 != "")
            {
                mo.Visible = true;
            }
            if (Properties.Settings.Default.DockItem5 != "")
            {
                mp.Visible = true;
            }
            if (Properties.Settings.Default.DockItem6 != "")
            {
                B5AAA.Visible = true;
            }
            if (Properties.Settings.Default.DockItem7 != "")
            {
                mq.Visible = true;
            }
            if (Properties.Settings.Default.DockItem8 != "")
            {
                C5AA0.Visible = true;
            }
            if (Properties.Settings.Default.DockItem9 != "")
            {
                mr.Visible = true;
            }
            if (Properties.Settings.Default.DockItem10 != "")
            {
                vw.Visible = true;
            }
            if (Properties.Settings.Default.DockItem11 != "")
            {
                vy.Visible = true;
            }
            if (Properties.Settings.Default.DockItem12 != "")
            {
                vz.Visible = true;
            }
            if (Properties.Settings.Default.DockItem13 != "")
            {
                wa.Visible = true;
            }
            if (Properties.Settings.Default.DockItem14 != "")
            {
                wb.Visible = true;
            }
            if (Properties.Settings.Default.DockItem15 != "")
            {
                wc.Visible = true;
            }
            if (Properties.Settings.Default.DockItem16 != "")
            {
                BC0AA.Visible = true;
            }
            if (Properties.Settings.Default.DockItem17 != "")
            {
                CC0A0.Visible = true;
            }
            if (Properties.Settings.Default.DockItem18 != "")
            {
                wd.Visible = true;
            }
            if (Properties.Settings.Default.DockItem19 != "")
            {
                we.Visible = true;
            }
            if (Properties.Settings.Default.DockItem20 != "")
            {
                wf.Visible = true;
            }

            mj.TooltipText = Properties.Settings.Default.DockItem1;
            mn.TooltipText = Properties.Settings.Default.DockItem2;
            mm.TooltipText = Properties.Settings.Default.DockItem3;
            mo.TooltipText = Properties.Settings.Default.DockItem4;
            mp.TooltipText = Properties.Settings.Default.DockItem5;
            B5AAA.TooltipText = Properties.Settings.Default.DockItem6;
            mq.TooltipText = Properties.Settings.Default.DockItem7;
            C5AA0.TooltipText = Properties.Settings.Default.DockItem8;
            mr.TooltipText = Properties.Settings.Default.DockItem9;
            vw.TooltipText = Properties.Settings.Default.DockItem10;
            vy.TooltipText = Properties.Settings.Default.DockItem11;
            vz.TooltipText = Properties.Settings.Default.DockItem12;
            wa.TooltipText = Properties.Settings.Default.DockItem13;
            wb.TooltipText = Properties.Settings.Default.DockItem14;
            wc.TooltipText = Properties.Settings.Default.DockItem15;
            BC0AA.TooltipText = Properties.Settings.Default.DockItem16;
            CC0A0.TooltipText = Properties.Settings.Default.DockItem17;
            wd.TooltipText = Properties.Settings.Default.DockItem18;
            we.TooltipText = Properties.Settings.Default.DockItem19;
            wf.TooltipText = Properties.Settings.Default.DockItem20;

            // The icon file is named after the stored address plus ".png". A missing or unreadable
            // file is ignored, and the button keeps its current image.
            try
            {
                mj.Image = Image.FromFile("VirtualStore/WebAppDock/SitesGDF/" + Properties.Settings.Default.DockItem1 + ".png");
            }
            catch (Exception) { }
            try
            {
                mn.Image = Image.FromFile("VirtualStore/WebAppDock/SitesGDF/" + Properties.Settings.Default.DockItem2 + ".png");
            }
            catch (Exception) { }
            try
            {
                mm.Image = Image.FromFile("VirtualStore/WebAppDock/SitesGDF/" + Properties.Settings.Default.DockItem3 + ".png");
            }
            catch (Exception) { }
            try
            {
                mo.Image = Image.FromFile("VirtualStore/WebAppDock/SitesGDF/" + Properties.Settings.Default.DockItem4 + ".png");
            }
            catch (Exception) { }
            try
            {
                mp.Image = Image.FromFile("VirtualStore/WebAppDock/SitesGDF/" + Properties.Settings.Default.DockItem5 + ".png");
            }
            catch (Exception) { }
            try
            {
                B5AAA.Image = Image.FromFile("VirtualStore/WebAppDock/SitesGDF/" + Properties.Settings.Default.DockItem6 + ".png");
            }
            catch (Exception) { }
            try
            {
                mq.Image = Image.FromFile("VirtualStore/WebAppDock/SitesGDF/" + Properties.Settings.Default.DockItem7 + ".png");
            }
            catch (Exception) { }
            try
            {
                C5AA0.Image = Image.FromFile("VirtualStore/WebAppDock/SitesGDF/" + Properties.Settings.Default.DockItem8 + ".png");
            }
            catch (Exception) { }
            try
            {
                mr.Image = Image.FromFile("VirtualStore/WebAppDock/SitesGDF/" + Properties.Settings.Default.DockItem9 + ".png");
            }
            catch (Exception) { }
            try
            {
                vw.Image = Image.FromFile("VirtualStore/WebAppDock/SitesGDF/" + Properties.Settings.Default.DockItem10 + ".png");
            }
            catch (Exception) { }
            try
            {
                vy.Image = Image.FromFile("VirtualStore/WebAppDock/SitesGDF/" + Properties.Settings.Default.DockItem11 + ".png");
            }
            catch (Exception) { }
            try
            {
                vz.Image = Image.FromFile("VirtualStore/WebAppDock/SitesGDF/" + Properties.Settings.Default.DockItem12 + ".png");
            }
            catch (Exception) { }
            try
            {
                wa.Image = Image.FromFile("VirtualStore/WebAppDock/SitesGDF/" + Properties.Settings.Default.DockItem13 + ".png");
            }
            catch (Exception) { }
            try
            {
                wb.Image = Image.FromFile("VirtualStore/WebAppDock/SitesGDF/" + Properties.Settings.Default.DockItem14 + ".png");
            }
            catch (Exception) { }
            try
            {
                wc.Image = Image.FromFile("VirtualStore/WebAppDock/SitesGDF/" + Properties.Settings.Default.DockItem15 + ".png");
            }
            catch (Exception) { }
            try
            {
                BC0AA.Image = Image.FromFile("VirtualStore/WebAppDock/SitesGDF/" + Properties.Settings.Default.DockItem16 + ".png");
            }
            catch (Exception) { }
            try
            {
                CC0A0.Image = Image.FromFile("VirtualStore/WebAppDock/SitesGDF/" + Properties.Settings.Default.DockItem17 + ".png");
            }
            catch (Exception) { }
            try
            {
                wd.Image = Image.FromFile("VirtualStore/WebAppDock/SitesGDF/" + Properties.Settings.Default.DockItem18 + ".png");
            }
            catch (Exception) { }
            try
            {
                we.Image = Image.FromFile("VirtualStore/WebAppDock/SitesGDF/" + Properties.Settings.Default.DockItem19 + ".png");
            }
            catch (Exception) { }
            try
            {
                wf.Image = Image.FromFile("VirtualStore/WebAppDock/SitesGDF/" + Properties.Settings.Default.DockItem20 + ".png");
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
            vx.Enabled = true;

            LansaVo.ElementOne.BookmarkSync.frmSync form2 = new LansaVo.ElementOne.BookmarkSync.frmSync();
            form2.UserName.Text = Properties.Settings.Default.AccountName;
            form2.Show();
        }
        private void RefreshUI_Tick(object sender, EventArgs e)
        {

        }
        private void DockButton11_Click(object sender, DevComponents.DotNetBar.ClickEventArgs e)
        {
            CD0A0.Navigate(vy.TooltipText);
        }
        private void DockButton12_Click(object sender, DevComponents.DotNetBar.ClickEventArgs e)
        {
            CD0A0.Navigate(vz.TooltipText);
        }
        private void DockButton13_Click(object sender, DevComponents.DotNetBar.ClickEventArgs e)
        {
            CD0A0.Navigate(wa.TooltipText);
        }
        private void DockButton14_Click(object sender, DevComponents.DotNetBar.ClickEventArgs e)
        {
            CD0A0.Navigate(wb.TooltipText);
        }
        private void DockButton15_Click(object sender, DevComponents.DotNetBar.ClickEventArgs e)
        {
            CD0A0.Navigate(wc.TooltipText);
        }
        private void DockButton16_Click(object sender, DevComponents.DotNetBar.ClickEventArgs e)
        {
            CD0A0.Navigate(BC0AA.TooltipText);
        }
        private void DockButton17_Click(object sender, DevComponents.DotNetBar.ClickEventArgs e)
        {
            CD0A0.Navigate(CC0A0.TooltipText);
        }
        private void DockButton18_Click(object sender, DevComponents.DotNetBar.ClickEventArgs e)
        {
            CD0A0.Navigate(wd.TooltipText);
        }
        private void DockButton19_Click(object sender, DevComponents.DotNetBar.ClickEventArgs e)
        {
            CD0A0.Navigate(we.TooltipText);
        }
        private void DockButton20_Click(object sender, DevComponents.DotNetBar.ClickEventArgs e)
        {
            CD0A0.Navigate(wf.TooltipText);
        }
        /// <summary>
        /// The file picked in the dialog is copied into the address box and loaded in CD0A0. If the
        /// dialog is cancelled, nothing changes.
        /// </summary>
        private void openFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (wg.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            B0AAA.Text = wg.FileName;
            CD0A0.Navigate(B0AAA.Text);
        }
        private void buttonItem31_Click(object sender, EventArgs e)
        {
            if (wg.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            B0AAA.Text = wg.FileName;
            CD0A0.Navigate(B0AAA.Text);
        }

        private void linkLabel10_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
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
                System.Diagnostics.Process.Start("mailto: ?subject= " + B0AAA.Text);
                HideMainMenu();
            }
            catch (Exception) { }
        }

        /// <summary>
        /// DockEnabled is saved as the state the timer that was just started leaves bubbleBar1 in.
        /// </summary>
        private void buttonItem33_Click(object sender, EventArgs e)
        {
            HideMainMenu();
            // Which timer starts depends on whether the dock is showing now, so so and sk each
            // handle one direction.
            if (bubbleBar1.Visible == true)
            {
                so.Enabled = true;
            }
            else
            {
                sk.Enabled = true;
            }
            if (bubbleBar1.Visible == true)
            {
                Properties.Settings.Default.DockEnabled = "No";
            }
            Properties.Settings.Default.Save();
            if (bubbleBar1.Visible == false)
            {
                Properties.Settings.Default.DockEnabled = "Yes";
            }
            Properties.Settings.Default.Save();
        }

        private void buttonItem33_Click_1(object sender, EventArgs e)
        {
            HideMainMenu();
            var form2 = new ApplicationView();
            form2.Show();
            form2.webBrowser1.Navigate(B0AAA.Text);
        }


        /// <summary>
        /// Puts the hub page kl into kr and sets the address box to the hub's internal address.
        /// </summary>
        private void DoRecentVisist()
        {
            B0AAA.Text = "ui://hub";

            C01A0.Hide();
            kr.Controls.Add(kl);
            kl.Anchor = AnchorStyles.Top;
            kl.BringToFront();
            kl.Show();

            // The hub can be opened many times, so each handler is removed before it is added, to
            // run once per click.
            kl.site1Preview.Click -= new EventHandler(site1Preview_Click);
            kl.site2Preview.Click -= new EventHandler(site1Preview_Click);
            kl.site3Preview.Click -= new EventHandler(site1Preview_Click);
            kl.site4Preview.Click -= new EventHandler(site1Preview_Click);
            kl.site5Preview.Click -= new EventHandler(site1Preview_Click);
            kl.site6Preview.Click -= new EventHandler(site1Preview_Click);
            kl.site7Preview.Click -= new EventHandler(site1Preview_Click);
            kl.site8Preview.Click -= new EventHandler(site1Preview_Click);
            kl.GoToHomePage.Click -= new EventHandler(GoToHomePage_Click);
            kl.buttonX2.Click -= new EventHandler(GoToHomePage_Click);
            kl.GoToFullHistory.Click -= new EventHandler(GoToFullHistory_Click);
            kl.GoToNewTab.Click -= new EventHandler(GoToNewTab_Click);
            kl.GoToElementOne.Click -= new EventHandler(GoToElementOne_Click);
            // All eight previews share one handler, which reads the address from kl.ClickedURL,
            // not from the sender.
            kl.site1Preview.Click += new EventHandler(site1Preview_Click);
            kl.site2Preview.Click += new EventHandler(site1Preview_Click);
            kl.site3Preview.Click += new EventHandler(site1Preview_Click);
            kl.site4Preview.Click += new EventHandler(site1Preview_Click);
            kl.site5Preview.Click += new EventHandler(site1Preview_Click);
            kl.site6Preview.Click += new EventHandler(site1Preview_Click);
            kl.site7Preview.Click += new EventHandler(site1Preview_Click);
            kl.site8Preview.Click += new EventHandler(site1Preview_Click);
            kl.GoToHomePage.Click += new EventHandler(GoToHomePage_Click);
            kl.buttonX2.Click += new EventHandler(GoToHomePage_Click);
            kl.GoToFullHistory.Click += new EventHandler(GoToFullHistory_Click);
            kl.GoToNewTab.Click += new EventHandler(GoToNewTab_Click);
            kl.GoToElementOne.Click += new EventHandler(GoToElementOne_Click);
           
            // This throws if the picture file is missing. There is no catch here.
            kl.UserPic.Image = System.Drawing.Image.FromFile("VirtualStore/UserPics/" + Properties.Settings.Default.UserPic);
        }

        private void GoToElementOne_Click(object sender, EventArgs e)
        {
            kl.Hide();
            CD0A0.Navigate("http://www.vendor.example//browser//4.0//my");
            CD0A0.Show();
        }

        private void GoToNewTab_Click(object sender, EventArgs e)
        {
            var newTab = new WebBrowserTabPage();
            kl.Hide();
            // Outside classic tabs, the new tab goes through li and OpenTab2, and newTab is never
            // added.
            if (Properties.Settings.Default.ClassicTabs == false)
            {
                li.Show();
            }
            if (Properties.Settings.Default.ClassicTabs == false)
            {
                OpenTab2();
                return;
            }
            wu.TabPages.Add(newTab);
        }

        private void GoToFullHistory_Click(object sender, EventArgs e)
        {
            kl.Hide();
            BCAAA.Show();
            qb.SelectedTab = qd;
        }

        /// <summary>
        /// If the homepage file is missing, the error report is shown and this handler stops before
        /// any navigation.
        /// </summary>
        private void GoToHomePage_Click(object sender, EventArgs e)
        {
            CD0A0.Show();
            kl.Hide();
            try
            {
                B0AAA.Text = File.ReadAllText("VirtualStore\\Pref\\Homepage.pref");
            }
            catch (Exception)
            {
                var form = new ErrorReport();
                form.ShowDialog();
                return;
            }
            // In classic tabs, the selected tab kk takes the page. Otherwise the first visible
            // view in this order gets it.
            if (Properties.Settings.Default.ClassicTabs == true)
            {
                kk.browser.Navigate(B0AAA.Text);
                return;
            }
            if (CD0A0.Visible == true)
            {
                CD0A0.Navigate(B0AAA.Text);
                return;
            }
            if (B2AAA.Visible == true)
            {
                B2AAA.Navigate(B0AAA.Text);
                return;
            }
            if (wn.Visible == true)
            {
                wn.Navigate(B0AAA.Text);
                return;
            }
            if (wo.Visible == true)
            {
                wo.Navigate(B0AAA.Text);
                return;
            }
            if (wp.Visible == true)
            {
                wp.Navigate(B0AAA.Text);
                return;
            }
            if (wq.Visible == true)
            {
                wq.Navigate(B0AAA.Text);
                return;
            }
            if (wr.Visible == true)
            {
                wr.Navigate(B0AAA.Text);
                return;
            }
            if (ws.Visible == true)
            {
                ws.Navigate(B0AAA.Text);
                return;
            }
            if (wt.Visible == true)
            {
                wt.Navigate(B0AAA.Text);
            }
        }

        /// <summary>
        /// CD0A0 is shown before the chain of checks, so outside classic tabs the CD0A0 branch is
        /// taken. The later branches only apply if showing it fails to make it visible.
        /// </summary>
        private void site1Preview_Click(object sender, EventArgs e)
        {
            try
            {
                CD0A0.Show();
                kl.Hide();

                if (Properties.Settings.Default.ClassicTabs == true)
                {
                    kk.browser.Navigate(kl.ClickedURL.Text);
                }
                else if (CD0A0.Visible == true)
                {
                    CD0A0.Navigate(kl.ClickedURL.Text);
                }
                else if (B2AAA.Visible == true)
                {
                    B2AAA.Navigate(kl.ClickedURL.Text);
                }
                else if (wn.Visible == true)
                {
                    wn.Navigate(kl.ClickedURL.Text);
                }
                else if (wo.Visible == true)
                {
                    wo.Navigate(kl.ClickedURL.Text);
                }
                else if (wp.Visible == true)
                {
                    wp.Navigate(kl.ClickedURL.Text);
                }
                else if (wq.Visible == true)
                {
                    wq.Navigate(kl.ClickedURL.Text);
                }
                else if (wr.Visible == true)
                {
                    wr.Navigate(kl.ClickedURL.Text);
                }
                else if (ws.Visible == true)
                {
                    ws.Navigate(kl.ClickedURL.Text);
                }
                else if (wt.Visible == true)
                {
                    wt.Navigate(kl.ClickedURL.Text);
                }
            }
            catch { }
            // An empty address falls through to buttonX21_Click. This check runs even if
            // navigation threw.
            if (kl.ClickedURL.Text == "")
            {
                buttonX21_Click(null, null);
            }
        }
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
            var form2 = new Ie7Clone.frmDocExplorer();

            form2.rtbSource.Text = BD0AA.Document.Body.OuterHtml;
            form2.deWB.Navigate(BD0AA.Url);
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
            // li and lz are disposed here, so the non-classic tab controls can't be shown again in
            // this session.
            li.Dispose();
            lz.Dispose();

            wu.Show();
            var newTab = new WebBrowserTabPage();
            wu.TabPages.Add(newTab);
     

            // kk always refers to the selected classic tab. The title and address handlers read
            // kk, not the sender.
            kk = newTab;
            RegisterBrowserEvents();

            wu.SelectedIndexChanged += (s, e) =>
            {
                if (kk != null)
                {
                    // This has to run before kk is reassigned, or the old tab's handlers would
                    // stay attached.
                    UnregisterBrowserEvents();
                }

                kk = (WebBrowserTabPage)wu.SelectedTab;
                
                if (kk != null)
                {
                    RegisterBrowserEvents();
                    if (kk.browser.Url != null) { this.Text = kk.browser.DocumentTitle + " - Element Browser"; B0AAA.Text = kk.browser.Url.ToString(); }
                    kk.browser.Focus();
                }
            };
        }

        void RegisterBrowserEvents()
        {
            kk.browser.DocumentCompleted += browser_DocumentCompleted;
            kk.browser.Navigated += browser_Navigated;
            kk.browser.DocumentTitleChanged += new EventHandler(browser_DocumentTitleChanged);
        }

        private void browser_DocumentTitleChanged(object sender, EventArgs e)
        {
            this.Text = kk.browser.DocumentTitle + " - Element Browser";
            C01A0.Hide();
        }
        void browser_Navigated(object sender, WebBrowserNavigatedEventArgs e)
        {
            B0AAA.Text = kk.browser.Url.ToString();
           
            C01A0.Hide();
        }

        void browser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            B0AAA.Text = kk.browser.Url.ToString();

            C01A0.Hide();
        }
        void UnregisterBrowserEvents()
        {
            // A new delegate over the same method and target counts as equal, so these lines
            // remove the ones added in RegisterBrowserEvents.
            kk.browser.DocumentCompleted -= browser_DocumentCompleted;
            kk.browser.Navigated -= browser_Navigated;
            kk.browser.DocumentTitleChanged -= new EventHandler(browser_DocumentTitleChanged);
        }


        /// <summary>
        /// The tabs are built before the setting is saved, and wv's check mark mirrors the saved
        /// value.
        /// </summary>
        private void classicTabsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CreateWebKitClassicTabs();
            Properties.Settings.Default.ClassicTabs = true;
            Properties.Settings.Default.Save();
            wv.Checked = Properties.Settings.Default.ClassicTabs;
        }
        /// <summary>
        /// Choosing No leaves ClassicTabs unchanged, so the Shelves view stays as it is.
        /// </summary>
        private void AskForClassic()
        {
            DialogResult result = MessageBox.Show("You have exceeded the maximum number of tabs that can be displayed in Shelves view. Do you wish to switch to classic tabs?", "Element Browser", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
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
