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

        private void LiveThumbnailsWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            System.Threading.ThreadPriority priority = System.Threading.Thread.CurrentThread.Priority;
            System.Threading.Thread.CurrentThread.Priority = System.Threading.ThreadPriority.BelowNormal;
            Bitmap myBitmap = new Bitmap(CD0A0.Width, CD0A0.Height);

            Rectangle srcRect = new Rectangle(0, 0, CD0A0.Width, CD0A0.Height);
            CD0A0.DrawToBitmap(myBitmap, srcRect);
            Image ImageTofade = (Image)myBitmap;
            Image imageFaded = new Bitmap(CD0A0.Width, CD0A0.Height, ImageTofade.PixelFormat);
            Graphics graphics1 = Graphics.FromImage(imageFaded);
            graphics1.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighSpeed;
            graphics1.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
            graphics1.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Default;
            Rectangle destRect1 = new Rectangle(0, 0, CD0A0.Width, CD0A0.Height);
            graphics1.DrawImage(ImageTofade, destRect1);
            ImageTofade.Dispose();
            lh.Image = imageFaded;
            qo.Text = CD0A0.DocumentTitle;

            Bitmap myBitmap2 = new Bitmap(CD0A0.Width, CD0A0.Height);

            Rectangle srcRect2 = new Rectangle(0, 0, CD0A0.Width, CD0A0.Height);
            B2AAA.DrawToBitmap(myBitmap2, srcRect2);
            Image Image2Tofade = (Image)myBitmap2;
            Image image2Faded = new Bitmap(CD0A0.Width, CD0A0.Height, Image2Tofade.PixelFormat);
            Graphics graphics2 = Graphics.FromImage(image2Faded);
            graphics2.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighSpeed;
            graphics2.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
            graphics2.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Default;
            Rectangle destRect2 = new Rectangle(0, 0, CD0A0.Width, CD0A0.Height);
            graphics2.DrawImage(Image2Tofade, destRect2);
            Image2Tofade.Dispose();
            lu.Image = image2Faded;

            qq.Text = B2AAA.DocumentTitle;

            Bitmap myBitmap3 = new Bitmap(CD0A0.Width, CD0A0.Height);

            Rectangle srcRect3 = new Rectangle(0, 0, CD0A0.Width, CD0A0.Height);
            wn.DrawToBitmap(myBitmap3, srcRect3);
            Image Image3Tofade = (Image)myBitmap3;
            Image image3Faded = new Bitmap(CD0A0.Width, CD0A0.Height, Image3Tofade.PixelFormat);
            Graphics graphics3 = Graphics.FromImage(image3Faded);
            graphics3.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighSpeed;
            graphics3.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
            graphics3.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Default;
            Rectangle destRect3 = new Rectangle(0, 0, CD0A0.Width, CD0A0.Height);
            graphics3.DrawImage(Image3Tofade, destRect3);
            Image3Tofade.Dispose();
            lx.Image = image3Faded;

            qp.Text = wn.DocumentTitle;

            Bitmap myBitmap4 = new Bitmap(CD0A0.Width, CD0A0.Height);

            Rectangle srcRect4 = new Rectangle(0, 0, CD0A0.Width, CD0A0.Height);
            wo.DrawToBitmap(myBitmap4, srcRect4);
            Image Image4Tofade = (Image)myBitmap4;
            Image image4Faded = new Bitmap(CD0A0.Width, CD0A0.Height, Image4Tofade.PixelFormat);
            Graphics graphics4 = Graphics.FromImage(image4Faded);
            graphics4.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighSpeed;
            graphics4.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
            graphics4.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Default;
            Rectangle destRect4 = new Rectangle(0, 0, CD0A0.Width, CD0A0.Height);
            graphics4.DrawImage(Image4Tofade, destRect4);
            Image4Tofade.Dispose();
            C4AA0.Image = image4Faded;

            qr.Text = wo.DocumentTitle;

            Bitmap myBitmap5 = new Bitmap(CD0A0.Width, CD0A0.Height);

            Rectangle srcRect5 = new Rectangle(0, 0, CD0A0.Width, CD0A0.Height);
            wp.DrawToBitmap(myBitmap5, srcRect5);
            Image Image5Tofade = (Image)myBitmap5;
            Image image5Faded = new Bitmap(CD0A0.Width, CD0A0.Height, Image5Tofade.PixelFormat);
            Graphics graphics5 = Graphics.FromImage(image5Faded);
            graphics5.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighSpeed;
            graphics5.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
            graphics5.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Default;
            Rectangle destRect5 = new Rectangle(0, 0, CD0A0.Width, CD0A0.Height);
            graphics5.DrawImage(Image5Tofade, destRect5);
            Image5Tofade.Dispose();
            nj.Image = image5Faded;
            qu.Text = wp.DocumentTitle;

            Bitmap myBitmap6 = new Bitmap(CD0A0.Width, CD0A0.Height);

            Rectangle srcRect6 = new Rectangle(0, 0, CD0A0.Width, CD0A0.Height);
            wq.DrawToBitmap(myBitmap6, srcRect6);
            Image Image6Tofade = (Image)myBitmap6;
            Image image6Faded = new Bitmap(CD0A0.Width, CD0A0.Height, Image6Tofade.PixelFormat);
            Graphics graphics6 = Graphics.FromImage(image6Faded);
            graphics6.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighSpeed;
            graphics6.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
            graphics6.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Default;
            Rectangle destRect6 = new Rectangle(0, 0, CD0A0.Width, CD0A0.Height);
            graphics6.DrawImage(Image6Tofade, destRect6);
            Image6Tofade.Dispose();
            C7AA0.Image = image6Faded;
            qt.Text = wq.DocumentTitle;

            Bitmap myBitmap7 = new Bitmap(CD0A0.Width, CD0A0.Height);

            Rectangle srcRect7 = new Rectangle(0, 0, CD0A0.Width, CD0A0.Height);
            wr.DrawToBitmap(myBitmap7, srcRect7);
            Image Image7Tofade = (Image)myBitmap7;
            Image image7Faded = new Bitmap(CD0A0.Width, CD0A0.Height, Image7Tofade.PixelFormat);
            Graphics graphics7 = Graphics.FromImage(image7Faded);
            graphics7.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighSpeed;
            graphics7.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
            graphics7.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Default;
            Rectangle destRect7 = new Rectangle(0, 0, CD0A0.Width, CD0A0.Height);
            graphics7.DrawImage(Image7Tofade, destRect7);
            Image7Tofade.Dispose();
            nn.Image = image7Faded;
            qs.Text = wr.DocumentTitle;

            Bitmap myBitmap8 = new Bitmap(CD0A0.Width, CD0A0.Height);

            Rectangle srcRect8 = new Rectangle(0, 0, CD0A0.Width, CD0A0.Height);
            ws.DrawToBitmap(myBitmap8, srcRect8);
            Image Image8Tofade = (Image)myBitmap8;
            Image image8Faded = new Bitmap(CD0A0.Width, CD0A0.Height, Image8Tofade.PixelFormat);
            Graphics graphics8 = Graphics.FromImage(image8Faded);
            graphics8.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighSpeed;
            graphics8.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
            graphics8.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Default;
            Rectangle destRect8 = new Rectangle(0, 0, CD0A0.Width, CD0A0.Height);
            graphics8.DrawImage(Image8Tofade, destRect8);
            Image8Tofade.Dispose();
            ou.Image = image8Faded;
            CGAA0.Text = ws.DocumentTitle;

            Bitmap myBitmap9 = new Bitmap(CD0A0.Width, CD0A0.Height);

            Rectangle srcRect9 = new Rectangle(0, 0, CD0A0.Width, CD0A0.Height);
            wt.DrawToBitmap(myBitmap9, srcRect9);
            Image Image9Tofade = (Image)myBitmap9;
            Image image9Faded = new Bitmap(CD0A0.Width, CD0A0.Height, Image9Tofade.PixelFormat);
            Graphics graphics9 = Graphics.FromImage(image9Faded);
            graphics9.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighSpeed;
            graphics9.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
            graphics9.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Default;
            Rectangle destRect9 = new Rectangle(0, 0, CD0A0.Width, CD0A0.Height);
            graphics9.DrawImage(Image9Tofade, destRect9);
            Image9Tofade.Dispose();
            pb.Image = image9Faded;
            BGAAA.Text = wt.DocumentTitle;
            GC.Collect();
            GC.WaitForPendingFinalizers();
            System.Threading.Thread.CurrentThread.Priority = priority;
        }

        private void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (Settings.Default.LiveTabs == true)
            {
                ww.RunWorkerAsync();
            }
        }

        #endregion
        private void backgroundWorker1_DoWork(System.Object sender, System.ComponentModel.DoWorkEventArgs e)
        {
        }

        private void buttonX17_Click(object sender, EventArgs e)
        {
            HideMainMenu();
            DoRecentVisist();

        }

        private void toolStripMenuItem79_Click(System.Object sender, System.EventArgs e)
        {
            var yoink = CD0A0.SelectedText;
            Clipboard.SetDataObject(yoink, true);
        }

        void OpenElementOne()
        {

        }

        private void linkLabel1_Click(object sender, EventArgs e)
        {
            CD0A0.Navigate("http://www.vendor-portal.example//elementbrowser//4.0//my//logout.php");
        }

        private void buttonItem23_Click_1(object sender, EventArgs e)
        {
            if (li.Visible)
                C10A0.Enabled = true;
            else
                se.Enabled = true;
            if (li.Visible)
                C0AA0.Checked = true;
            else
                C0AA0.Checked = false;
        }
        private void buttonX18_Click(object sender, EventArgs e)
        {
            HideMainMenu();
        }
        private void buttonItem26_Click_1(object sender, EventArgs e)
        {
            if (bubbleBar1.Visible)
                so.Enabled = true;
            else
                sk.Enabled = true;
            if (bubbleBar1.Visible == true)
            {
                Settings.Default.DockEnabled = "No";
            }
            Settings.Default.Save();
            if (bubbleBar1.Visible == false)
            {
                Settings.Default.DockEnabled = "Yes";
            }
            Settings.Default.Save();
        }

    }

}
