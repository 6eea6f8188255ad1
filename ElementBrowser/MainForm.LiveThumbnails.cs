/*
 * Refreshes the live tab previews and handles several menu, shelf and dock buttons of the main
 * form. The thumbnail handler renders each of the nine tab browsers into a bitmap, copies it into
 * a second bitmap of the same size and pixel format, shows that copy on the matching tab indicator
 * and puts the page title on the tab button. The completion handler starts liveThumbnailsWorker
 * again while the LiveTabs setting is true, so when it is attached to that worker the previews
 * keep refreshing until the setting is turned off. The shelf and dock buttons only enable show or
 * hide timers rather than changing visibility directly, and the dock button also saves its state
 * to the application settings.
 */
using ElementBrowser.Properties;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Net.Mail;
using System.Net.Security;
using System.Security;
using System.Security.Cryptography.X509Certificates;
using System.Web;
using System.Windows.Forms;
using LansaVo.ElementOne;
using LansaVo.ElementOne.BookmarkSync;
using System.Xml.Serialization;

namespace ElementBrowser
{
    public partial class MainForm
    {

        #region Live Thumbs

        /// <summary>
        /// Handles a DoWork event, which BackgroundWorker raises on a thread-pool thread, and runs
        /// one full pass over all nine tabs in fixed order 1 to 9.
        /// </summary>
        private void LiveThumbnailsWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // The current priority is saved so it can be restored at the end; pool threads are
            // reused, so leaving BelowNormal set would slow whatever work runs on this thread
            // next.
            System.Threading.ThreadPriority priority = System.Threading.Thread.CurrentThread.Priority;
            System.Threading.Thread.CurrentThread.Priority = System.Threading.ThreadPriority.BelowNormal;
            // Every capture here is sized from Tab1Browser's Width and Height, not from its own
            // tab, so all nine previews share the first tab's dimensions; a zero width or height
            // makes the Bitmap constructor throw ArgumentException, which ends the pass and is
            // reported to the completion handler as e.Error.
            Bitmap myBitmap = new Bitmap(Tab1Browser.Width, Tab1Browser.Height);

            // DrawToBitmap treats this rectangle as the target area inside myBitmap, so it covers
            // the whole bitmap from its top-left corner.
            Rectangle srcRect = new Rectangle(0, 0, Tab1Browser.Width, Tab1Browser.Height);
            Tab1Browser.DrawToBitmap(myBitmap, srcRect);
            // The copy has the same size and pixel format as the capture, and destRect1 matches
            // that size, so DrawImage copies 1:1 without scaling (an 800x600 capture lands in an
            // 800x600 image), which is why the fast quality settings lose nothing visible.
            Image imageFaded = new Bitmap(Tab1Browser.Width, Tab1Browser.Height, myBitmap.PixelFormat);
            Graphics graphics1 = Graphics.FromImage(imageFaded);
            graphics1.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighSpeed;
            graphics1.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
            graphics1.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Default;
            Rectangle destRect1 = new Rectangle(0, 0, Tab1Browser.Width, Tab1Browser.Height);
            graphics1.DrawImage(myBitmap, destRect1);
            // Only the copy is kept; the raw capture is disposed as soon as it has been drawn.
            myBitmap.Dispose();
            // Assigning a new Image replaces the preview shown for tab 1, and the button caption
            // follows the page title at the moment of capture.
            Tab1Indicator.Image = imageFaded;
            Tab1Button.Text = Tab1Browser.DocumentTitle;

            // Tab 2 repeats the same capture, copy and assign steps, still sized from Tab1Browser.
            Bitmap myBitmap2 = new Bitmap(Tab1Browser.Width, Tab1Browser.Height);

            Rectangle srcRect2 = new Rectangle(0, 0, Tab1Browser.Width, Tab1Browser.Height);
            Tab2Browser.DrawToBitmap(myBitmap2, srcRect2);
            Image image2Faded = new Bitmap(Tab1Browser.Width, Tab1Browser.Height, myBitmap2.PixelFormat);
            Graphics graphics2 = Graphics.FromImage(image2Faded);
            graphics2.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighSpeed;
            graphics2.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
            graphics2.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Default;
            Rectangle destRect2 = new Rectangle(0, 0, Tab1Browser.Width, Tab1Browser.Height);
            graphics2.DrawImage(myBitmap2, destRect2);
            myBitmap2.Dispose();
            Tab2Indicator.Image = image2Faded;

            Tab2Button.Text = Tab2Browser.DocumentTitle;

            // Tab 3 follows the same steps; each tab uses its own set of locals so no bitmap or
            // Graphics object is shared between tabs.
            Bitmap myBitmap3 = new Bitmap(Tab1Browser.Width, Tab1Browser.Height);

            Rectangle srcRect3 = new Rectangle(0, 0, Tab1Browser.Width, Tab1Browser.Height);
            Tab3Browser.DrawToBitmap(myBitmap3, srcRect3);
            Image image3Faded = new Bitmap(Tab1Browser.Width, Tab1Browser.Height, myBitmap3.PixelFormat);
            Graphics graphics3 = Graphics.FromImage(image3Faded);
            graphics3.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighSpeed;
            graphics3.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
            graphics3.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Default;
            Rectangle destRect3 = new Rectangle(0, 0, Tab1Browser.Width, Tab1Browser.Height);
            graphics3.DrawImage(myBitmap3, destRect3);
            myBitmap3.Dispose();
            Tab3Indicator.Image = image3Faded;

            Tab3Button.Text = Tab3Browser.DocumentTitle;

            Bitmap myBitmap4 = new Bitmap(Tab1Browser.Width, Tab1Browser.Height);

            Rectangle srcRect4 = new Rectangle(0, 0, Tab1Browser.Width, Tab1Browser.Height);
            Tab4Browser.DrawToBitmap(myBitmap4, srcRect4);
            Image image4Faded = new Bitmap(Tab1Browser.Width, Tab1Browser.Height, myBitmap4.PixelFormat);
            Graphics graphics4 = Graphics.FromImage(image4Faded);
            graphics4.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighSpeed;
            graphics4.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
            graphics4.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Default;
            Rectangle destRect4 = new Rectangle(0, 0, Tab1Browser.Width, Tab1Browser.Height);
            graphics4.DrawImage(myBitmap4, destRect4);
            myBitmap4.Dispose();
            Tab4Indicator.Image = image4Faded;

            Tab4Button.Text = Tab4Browser.DocumentTitle;

            // Tab 5 onward repeats the pattern unchanged; only the browser, indicator and button
            // differ.
            Bitmap myBitmap5 = new Bitmap(Tab1Browser.Width, Tab1Browser.Height);

            Rectangle srcRect5 = new Rectangle(0, 0, Tab1Browser.Width, Tab1Browser.Height);
            Tab5Browser.DrawToBitmap(myBitmap5, srcRect5);
            Image image5Faded = new Bitmap(Tab1Browser.Width, Tab1Browser.Height, myBitmap5.PixelFormat);
            Graphics graphics5 = Graphics.FromImage(image5Faded);
            graphics5.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighSpeed;
            graphics5.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
            graphics5.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Default;
            Rectangle destRect5 = new Rectangle(0, 0, Tab1Browser.Width, Tab1Browser.Height);
            graphics5.DrawImage(myBitmap5, destRect5);
            myBitmap5.Dispose();
            Tab5Indicator.Image = image5Faded;
            Tab5Button.Text = Tab5Browser.DocumentTitle;

            Bitmap myBitmap6 = new Bitmap(Tab1Browser.Width, Tab1Browser.Height);

            Rectangle srcRect6 = new Rectangle(0, 0, Tab1Browser.Width, Tab1Browser.Height);
            Tab6Browser.DrawToBitmap(myBitmap6, srcRect6);
            Image image6Faded = new Bitmap(Tab1Browser.Width, Tab1Browser.Height, myBitmap6.PixelFormat);
            Graphics graphics6 = Graphics.FromImage(image6Faded);
            graphics6.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighSpeed;
            graphics6.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
            graphics6.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Default;
            Rectangle destRect6 = new Rectangle(0, 0, Tab1Browser.Width, Tab1Browser.Height);
            graphics6.DrawImage(myBitmap6, destRect6);
            myBitmap6.Dispose();
            Tab6Indicator.Image = image6Faded;
            Tab6Button.Text = Tab6Browser.DocumentTitle;

            Bitmap myBitmap7 = new Bitmap(Tab1Browser.Width, Tab1Browser.Height);

            Rectangle srcRect7 = new Rectangle(0, 0, Tab1Browser.Width, Tab1Browser.Height);
            Tab7Browser.DrawToBitmap(myBitmap7, srcRect7);
            Image image7Faded = new Bitmap(Tab1Browser.Width, Tab1Browser.Height, myBitmap7.PixelFormat);
            Graphics graphics7 = Graphics.FromImage(image7Faded);
            graphics7.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighSpeed;
            graphics7.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
            graphics7.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Default;
            Rectangle destRect7 = new Rectangle(0, 0, Tab1Browser.Width, Tab1Browser.Height);
            graphics7.DrawImage(myBitmap7, destRect7);
            myBitmap7.Dispose();
            Tab7Indicator.Image = image7Faded;
            Tab7Button.Text = Tab7Browser.DocumentTitle;

            Bitmap myBitmap8 = new Bitmap(Tab1Browser.Width, Tab1Browser.Height);

            Rectangle srcRect8 = new Rectangle(0, 0, Tab1Browser.Width, Tab1Browser.Height);
            Tab8Browser.DrawToBitmap(myBitmap8, srcRect8);
            Image image8Faded = new Bitmap(Tab1Browser.Width, Tab1Browser.Height, myBitmap8.PixelFormat);
            Graphics graphics8 = Graphics.FromImage(image8Faded);
            graphics8.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighSpeed;
            graphics8.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
            graphics8.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Default;
            Rectangle destRect8 = new Rectangle(0, 0, Tab1Browser.Width, Tab1Browser.Height);
            graphics8.DrawImage(myBitmap8, destRect8);
            myBitmap8.Dispose();
            Tab8Indicator.Image = image8Faded;
            Tab8Button.Text = Tab8Browser.DocumentTitle;

            // Tab 9 is the last capture in the pass before memory is reclaimed.
            Bitmap myBitmap9 = new Bitmap(Tab1Browser.Width, Tab1Browser.Height);

            Rectangle srcRect9 = new Rectangle(0, 0, Tab1Browser.Width, Tab1Browser.Height);
            Tab9Browser.DrawToBitmap(myBitmap9, srcRect9);
            Image image9Faded = new Bitmap(Tab1Browser.Width, Tab1Browser.Height, myBitmap9.PixelFormat);
            Graphics graphics9 = Graphics.FromImage(image9Faded);
            graphics9.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighSpeed;
            graphics9.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
            graphics9.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Default;
            Rectangle destRect9 = new Rectangle(0, 0, Tab1Browser.Width, Tab1Browser.Height);
            graphics9.DrawImage(myBitmap9, destRect9);
            myBitmap9.Dispose();
            Tab9Indicator.Image = image9Faded;
            Tab9Button.Text = Tab9Browser.DocumentTitle;
            // A full collection followed by waiting for finalizers lets unreferenced GDI+ objects
            // from this pass, such as the nine Graphics instances, release their native handles
            // before the next pass begins.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            // Restores the priority saved at the start so the thread returns to the pool in its
            // original state.
            System.Threading.Thread.CurrentThread.Priority = priority;
        }

        private void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The setting is read each time the worker completes, so turning LiveTabs off stops
            // the refresh after the current pass instead of interrupting it.
            if (Settings.Default.LiveTabs == true)
            {
                // RunWorkerAsync throws InvalidOperationException if the worker is still busy;
                // inside its own completion handler it is no longer busy, so restarting here is
                // allowed.
                liveThumbnailsWorker.RunWorkerAsync();
            }
        }

        #endregion
        private void backgroundWorker1_DoWork(System.Object sender, System.ComponentModel.DoWorkEventArgs e)
        {
        }

        private void buttonX17_Click(object sender, EventArgs e)
        {
            // The main menu is hidden before DoRecentVisist runs.
            HideMainMenu();
            DoRecentVisist();

        }

        private void toolStripMenuItem79_Click(System.Object sender, System.EventArgs e)
        {
            var yoink = Tab1Browser.SelectedText;
            // Passing true asks the clipboard to keep the copied text after the application exits.
            Clipboard.SetDataObject(yoink, true);
        }

        void OpenElementOne()
        {

        }

        private void linkLabel1_Click(object sender, EventArgs e)
        {
            // Sends the first tab to a fixed logout page, whatever tab is currently shown.
            Tab1Browser.Navigate("http://www.vendor-portal.example//elementbrowser//4.0//my//logout.php");
        }

        private void buttonItem23_Click_1(object sender, EventArgs e)
        {
            // The timers carry out the show or hide; this handler only chooses which one to start
            // from the current visibility.
            if (shelfPane.Visible)
                shelfHideTimer.Enabled = true;
            else
                shelfShowTimer.Enabled = true;
            // The checkbox mirrors shelfPane.Visible as read at this point, after the timer has
            // only been enabled.
            if (shelfPane.Visible)
                shelvesCheckBox.Checked = true;
            else
                shelvesCheckBox.Checked = false;
        }
        private void buttonX18_Click(object sender, EventArgs e)
        {
            // Only hides the main menu; no other state changes.
            HideMainMenu();
        }
        private void buttonItem26_Click_1(object sender, EventArgs e)
        {
            // Visible dock starts dockTimer and hidden dock starts dockShowTimer, so each click
            // picks the opposite of the current state.
            if (bubbleBar1.Visible)
                dockTimer.Enabled = true;
            else
                dockShowTimer.Enabled = true;
            // DockEnabled is stored as the strings "Yes" and "No", not a boolean, so any code
            // reading it must compare those exact values.
            if (bubbleBar1.Visible == true)
            {
                Settings.Default.DockEnabled = "No";
            }
            Settings.Default.Save();
            // Visibility is read again here, still before either timer has ticked, so exactly one
            // of the two branches assigns a value and the second Save writes it.
            if (bubbleBar1.Visible == false)
            {
                Settings.Default.DockEnabled = "Yes";
            }
            Settings.Default.Save();
        }

    }

}
