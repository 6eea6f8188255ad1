using System;
using System.Drawing;
using System.Windows.Forms;
using Form = System.Windows.Forms.Form;

namespace ElementBrowser
{
    public partial class MainForm : Form
    {
        // High Quality Screenshots
        private void HighQualityScreenshots()
        {
            // Captures the nine web views in a fixed order. Each view is drawn into a bitmap,
            // copied into a second bitmap with the high-quality settings below, shown in its
            // picture box, and its page title is copied into the matching label. Every bitmap and
            // rectangle here takes its size from CD0A0, so all nine thumbnails share one size
            // whatever size the other views are. If CD0A0 has zero width or height, the Bitmap
            // constructor throws ArgumentException and no thumbnail after that point is updated.
            var captureBitmap = new Bitmap(CD0A0.Width, CD0A0.Height);
            // The rectangle starts at 0,0 and has the full control size, so DrawToBitmap renders
            // the whole visible area of the view rather than a part of it.
            var dlg = new Rectangle(0, 0, CD0A0.Width, CD0A0.Height);
            CD0A0.DrawToBitmap(captureBitmap, dlg);

            // From here the raw capture is only the source for the copy below. It is disposed once
            // that copy is drawn, and only the copy reaches the picture box.
            var imgz = captureBitmap;
            // Create Bitmap to scale to
            Image newSSquick = new Bitmap(CD0A0.Width, CD0A0.Height, imgz.PixelFormat);

            // Drawing goes through a Graphics on the target bitmap, so the quality modes set on it
            // apply to this copy only and leave the capture untouched.
            Graphics graphics = Graphics.FromImage(newSSquick);

            graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            // Source and target are the same size, so DrawImage copies pixel for pixel. Bicubic
            // filtering only changes the result if the target size is changed to differ from the
            // capture.
            graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

            Rectangle drawArea = new Rectangle(0, 0, CD0A0.Width, CD0A0.Height);
            graphics.DrawImage(imgz, drawArea);

            // The capture is disposed only after DrawImage has finished reading it. Disposing it
            // earlier would make DrawImage fail on a disposed image. The copy stays alive because
            // the picture box keeps a reference to it.
            imgz.Dispose();

            // The picture box takes the copy, not the capture, because the capture is disposed
            // just above.
            lh.Image = newSSquick;

            // Each title is read from the same view whose snapshot was just assigned, so each
            // picture stays paired with its label.
            qo.Text = CD0A0.DocumentTitle;
            var captureBitmap2 = new Bitmap(CD0A0.Width, CD0A0.Height);
            var captureArea2 = new Rectangle(0, 0, CD0A0.Width, CD0A0.Height);
            B2AAA.DrawToBitmap(captureBitmap2, captureArea2);
            var imgz1 = captureBitmap2;

            // Multiplying by 1 keeps the target the same size as the capture. Both the capture and
            // the target take CD0A0's dimensions even though B2AAA is the view being drawn.
            Image newSS2 = new Bitmap(CD0A0.Width * 1, CD0A0.Height * 1, imgz1.PixelFormat);
            // Taking the pixel format from the capture means the target matches it, so DrawImage
            // copies without a format conversion.
            Graphics g1 = Graphics.FromImage(newSS2);

            // Use a bicubic/low-pass filter for complex images
            g1.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            g1.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            g1.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

            var drawArea2 = new Rectangle(0, 0, CD0A0.Width, CD0A0.Height);
            g1.DrawImage(imgz1, drawArea2);
            imgz1.Dispose();
            
            lu.Image = newSS2;
            qq.Text = B2AAA.DocumentTitle;

            var captureBitmap3 = new Bitmap(CD0A0.Width, CD0A0.Height);
            var captureArea3 = new Rectangle(0, 0, CD0A0.Width, CD0A0.Height);
            // The same capture, copy and dispose steps repeat for each remaining view. Only the
            // source view, picture box and label change, in the pairs wn/lx/qp, wo/C4AA0/qr,
            // wp/nj/qu, wq/C7AA0/qt, wr/nn/qs, ws/ou/CGAA0 and wt/pb/BGAAA.
            wn.DrawToBitmap(captureBitmap3, captureArea3);
            var imgz2 = captureBitmap3;
            Image newSS3 = new Bitmap(CD0A0.Width * 1, CD0A0.Height * 1, imgz2.PixelFormat);
            Graphics g = Graphics.FromImage(newSS3);

            // Use a bicubic/low-pass filter for complex images
            g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

            var drawArea3 = new Rectangle(0, 0, CD0A0.Width, CD0A0.Height);
            g.DrawImage(imgz2, drawArea3);
            imgz2.Dispose();
            
            lx.Image = newSS3;
            qp.Text = wn.DocumentTitle;

            var captureBitmap4 = new Bitmap(CD0A0.Width, CD0A0.Height);
            var captureArea4 = new Rectangle(0, 0, CD0A0.Width, CD0A0.Height);
            wo.DrawToBitmap(captureBitmap4, captureArea4);
            var imgz3 = captureBitmap4;
            Image newSS4 = new Bitmap(CD0A0.Width * 1, CD0A0.Height * 1, imgz3.PixelFormat);
            Graphics g2 = Graphics.FromImage(newSS4);

            // Use a bicubic/low-pass filter for complex images
            g2.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            g2.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            g2.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

            var drawArea4 = new Rectangle(0, 0, CD0A0.Width, CD0A0.Height);
            g2.DrawImage(imgz3, drawArea4);
            // As with every view, the source is disposed only after DrawImage has returned.
            imgz3.Dispose();
            
            C4AA0.Image = newSS4;
            qr.Text = wo.DocumentTitle;

            var captureBitmap5 = new Bitmap(CD0A0.Width, CD0A0.Height);
            var captureArea5 = new Rectangle(0, 0, CD0A0.Width, CD0A0.Height);
            wp.DrawToBitmap(captureBitmap5, captureArea5);
            var imgz31 = captureBitmap5;
            Image newSS41 = new Bitmap(CD0A0.Width * 1, CD0A0.Height * 1, imgz31.PixelFormat);
            Graphics g21 = Graphics.FromImage(newSS41);

            // Use a bicubic/low-pass filter for complex images
            g21.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            g21.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            g21.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

            var drawArea5 = new Rectangle(0, 0, CD0A0.Width, CD0A0.Height);
            g21.DrawImage(imgz31, drawArea5);
            imgz31.Dispose();
            
            nj.Image = newSS41;
            qu.Text = wp.DocumentTitle;

            var captureBitmap6 = new Bitmap(CD0A0.Width, CD0A0.Height);
            var captureArea6 = new Rectangle(0, 0, CD0A0.Width, CD0A0.Height);
            wq.DrawToBitmap(captureBitmap6, captureArea6);
            var imgz4 = captureBitmap6;
            Image newSS51 = new Bitmap(CD0A0.Width * 1, CD0A0.Height * 1, imgz4.PixelFormat);
            Graphics g22 = Graphics.FromImage(newSS51);

            // Use a bicubic/low-pass filter for complex images
            g22.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            g22.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            g22.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

            var drawArea6 = new Rectangle(0, 0, CD0A0.Width, CD0A0.Height);
            g22.DrawImage(imgz4, drawArea6);
            imgz4.Dispose();
            
            C7AA0.Image = newSS51;
            qt.Text = wq.DocumentTitle;

            var captureBitmap7 = new Bitmap(CD0A0.Width, CD0A0.Height);
            var captureArea7 = new Rectangle(0, 0, CD0A0.Width, CD0A0.Height);
            wr.DrawToBitmap(captureBitmap7, captureArea7);
            var imgz5 = captureBitmap7;
            Image newSS52 = new Bitmap(CD0A0.Width * 1, CD0A0.Height * 1, imgz5.PixelFormat);
            Graphics g23 = Graphics.FromImage(newSS52);

            // Use a bicubic/low-pass filter for complex images
            g23.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            g23.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            g23.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

            var drawArea7 = new Rectangle(0, 0, CD0A0.Width, CD0A0.Height);
            g23.DrawImage(imgz5, drawArea7);
            imgz5.Dispose();
            
            nn.Image = newSS52;
            qs.Text = wr.DocumentTitle;

            var captureBitmap8 = new Bitmap(CD0A0.Width, CD0A0.Height);
            var captureArea8 = new Rectangle(0, 0, CD0A0.Width, CD0A0.Height);
            ws.DrawToBitmap(captureBitmap8, captureArea8);
            var imgz6 = captureBitmap8;
            Image newSS53 = new Bitmap(CD0A0.Width * 1, CD0A0.Height * 1, imgz6.PixelFormat);
            Graphics g24 = Graphics.FromImage(newSS53);

            // Use a bicubic/low-pass filter for complex images
            g24.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            g24.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            g24.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

            var drawArea8 = new Rectangle(0, 0, CD0A0.Width, CD0A0.Height);
            g24.DrawImage(imgz6, drawArea8);
            imgz6.Dispose();
            
            ou.Image = newSS53;
            CGAA0.Text = ws.DocumentTitle;

            var captureBitmap9 = new Bitmap(CD0A0.Width, CD0A0.Height);
            var captureArea9 = new Rectangle(0, 0, CD0A0.Width, CD0A0.Height);
            wt.DrawToBitmap(captureBitmap9, captureArea9);
            var imgz7 = captureBitmap9;
            Image newSS54 = new Bitmap(CD0A0.Width * 1, CD0A0.Height * 1, imgz7.PixelFormat);
            Graphics g25 = Graphics.FromImage(newSS54);

            // Use a bicubic/low-pass filter for complex images
            g25.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            g25.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            g25.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

            var drawArea9 = new Rectangle(0, 0, CD0A0.Width, CD0A0.Height);
            g25.DrawImage(imgz7, drawArea9);
            imgz7.Dispose();
            
            pb.Image = newSS54;
            // As in the normal-speed mode, this mode ends by forcing a garbage collection, which frees
            // the pictures replaced above and the Graphics objects drawn with.
            BGAAA.Text = wt.DocumentTitle;
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        // Normal Speed Screenshots
        private void NormalScreenshots()
        {
            // Same nine captures, in the same order and with the same view, picture box and label
            // pairs as the high-quality mode. The copies are drawn with speed-oriented settings,
            // and the method ends by forcing a collection to free memory.
            var captureBitmap = new Bitmap(CD0A0.Width, CD0A0.Height);
            var dlg = new Rectangle(0, 0, CD0A0.Width, CD0A0.Height);
            CD0A0.DrawToBitmap(captureBitmap, dlg);

            var imgz = captureBitmap;
            // Create Bitmap to scale to
            Image newSSquick = new Bitmap(CD0A0.Width, CD0A0.Height, imgz.PixelFormat);

            Graphics graphics = Graphics.FromImage(newSSquick);

            // HighSpeed compositing and smoothing trade edge quality for drawing time. Because the
            // copy is 1:1, the visible difference is small.
            graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighSpeed;
            graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
            // Default interpolation leaves the filter choice to GDI+. It only matters if the
            // target size is changed to differ from the capture.
            graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Default;

            Rectangle drawArea = new Rectangle(0, 0, CD0A0.Width, CD0A0.Height);
            graphics.DrawImage(imgz, drawArea);

            // The capture is disposed once it has been copied, as in the high-quality mode. Moving
            // this above DrawImage would make the copy fail.
            imgz.Dispose();

            lh.Image = newSSquick;

            qo.Text = CD0A0.DocumentTitle;
            var captureBitmap2 = new Bitmap(CD0A0.Width, CD0A0.Height);
            var captureArea2 = new Rectangle(0, 0, CD0A0.Width, CD0A0.Height);
            B2AAA.DrawToBitmap(captureBitmap2, captureArea2);
            var imgz1 = captureBitmap2;

            // The target keeps CD0A0's size and the capture's pixel format, so the draw below is a
            // straight copy.
            Image newSS2 = new Bitmap(CD0A0.Width*1, CD0A0.Height*1, imgz1.PixelFormat);
            Graphics g1 = Graphics.FromImage(newSS2);

            g1.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighSpeed;
            g1.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
            g1.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Default;

            var drawArea2 = new Rectangle(0, 0, CD0A0.Width, CD0A0.Height);
            g1.DrawImage(imgz1, drawArea2);
            imgz1.Dispose();

            lu.Image = newSS2;
            qq.Text = B2AAA.DocumentTitle;

            var captureBitmap3 = new Bitmap(CD0A0.Width, CD0A0.Height);
            var captureArea3 = new Rectangle(0, 0, CD0A0.Width, CD0A0.Height);
            wn.DrawToBitmap(captureBitmap3, captureArea3);
            var imgz2 = captureBitmap3;
            Image newSS3 = new Bitmap(CD0A0.Width * 1, CD0A0.Height * 1, imgz2.PixelFormat);
            Graphics g = Graphics.FromImage(newSS3);

            g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighSpeed;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Default;

            var drawArea3 = new Rectangle(0, 0, CD0A0.Width, CD0A0.Height);
            g.DrawImage(imgz2, drawArea3);
            imgz2.Dispose();

            lx.Image = newSS3;
            qp.Text = wn.DocumentTitle;

            var captureBitmap4 = new Bitmap(CD0A0.Width, CD0A0.Height);
            var captureArea4 = new Rectangle(0, 0, CD0A0.Width, CD0A0.Height);
            wo.DrawToBitmap(captureBitmap4, captureArea4);
            var imgz3 = captureBitmap4;
            Image newSS4 = new Bitmap(CD0A0.Width * 1, CD0A0.Height * 1, imgz3.PixelFormat);
            Graphics g2 = Graphics.FromImage(newSS4);

            g2.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighSpeed;
            g2.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
            g2.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Default;

            var drawArea4 = new Rectangle(0, 0, CD0A0.Width, CD0A0.Height);
            g2.DrawImage(imgz3, drawArea4);
            imgz3.Dispose();

            C4AA0.Image = newSS4;
            qr.Text = wo.DocumentTitle;
            
            var captureBitmap5 = new Bitmap(CD0A0.Width, CD0A0.Height);
            var captureArea5 = new Rectangle(0, 0, CD0A0.Width, CD0A0.Height);
            wp.DrawToBitmap(captureBitmap5, captureArea5);
            var imgz31 = captureBitmap5;
            Image newSS41 = new Bitmap(CD0A0.Width * 1, CD0A0.Height * 1, imgz31.PixelFormat);
            Graphics g21 = Graphics.FromImage(newSS41);

            g21.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighSpeed;
            g21.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
            g21.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Default;

            var drawArea5 = new Rectangle(0, 0, CD0A0.Width, CD0A0.Height);
            g21.DrawImage(imgz31, drawArea5);
            imgz31.Dispose();

            nj.Image = newSS41;
            qu.Text = wp.DocumentTitle;

            var captureBitmap6 = new Bitmap(CD0A0.Width, CD0A0.Height);
            var captureArea6 = new Rectangle(0, 0, CD0A0.Width, CD0A0.Height);
            wq.DrawToBitmap(captureBitmap6, captureArea6);
            var imgz4 = captureBitmap6;
            Image newSS51 = new Bitmap(CD0A0.Width * 1, CD0A0.Height * 1, imgz4.PixelFormat);
            Graphics g22 = Graphics.FromImage(newSS51);

            g22.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighSpeed;
            g22.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
            g22.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Default;

            var drawArea6 = new Rectangle(0, 0, CD0A0.Width, CD0A0.Height);
            g22.DrawImage(imgz4, drawArea6);
            imgz4.Dispose();

            C7AA0.Image = newSS51;
            qt.Text = wq.DocumentTitle;
            
            var captureBitmap7 = new Bitmap(CD0A0.Width, CD0A0.Height);
            var captureArea7 = new Rectangle(0, 0, CD0A0.Width, CD0A0.Height);
            wr.DrawToBitmap(captureBitmap7, captureArea7);
            var imgz5 = captureBitmap7;
            Image newSS52 = new Bitmap(CD0A0.Width * 1, CD0A0.Height * 1, imgz5.PixelFormat);
            Graphics g23 = Graphics.FromImage(newSS52);

            g23.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighSpeed;
            g23.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
            g23.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Default;

            var drawArea7 = new Rectangle(0, 0, CD0A0.Width, CD0A0.Height);
            g23.DrawImage(imgz5, drawArea7);
            imgz5.Dispose();

            nn.Image = newSS52;
            qs.Text = wr.DocumentTitle;

            var captureBitmap8 = new Bitmap(CD0A0.Width, CD0A0.Height);
            var captureArea8 = new Rectangle(0, 0, CD0A0.Width, CD0A0.Height);
            ws.DrawToBitmap(captureBitmap8, captureArea8);
            var imgz6 = captureBitmap8;
            Image newSS53 = new Bitmap(CD0A0.Width * 1, CD0A0.Height * 1, imgz6.PixelFormat);
            Graphics g24 = Graphics.FromImage(newSS53);

            g24.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighSpeed;
            g24.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
            g24.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Default;

            var drawArea8 = new Rectangle(0, 0, CD0A0.Width, CD0A0.Height);
            g24.DrawImage(imgz6, drawArea8);
            imgz6.Dispose();

            ou.Image = newSS53;
            CGAA0.Text = ws.DocumentTitle;

            var captureBitmap9 = new Bitmap(CD0A0.Width, CD0A0.Height);
            var captureArea9 = new Rectangle(0, 0, CD0A0.Width, CD0A0.Height);
            wt.DrawToBitmap(captureBitmap9, captureArea9);
            var imgz7 = captureBitmap9;
            Image newSS54 = new Bitmap(CD0A0.Width * 1, CD0A0.Height * 1, imgz7.PixelFormat);
            Graphics g25 = Graphics.FromImage(newSS54);

            g25.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighSpeed;
            g25.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
            g25.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Default;

            var drawArea9 = new Rectangle(0, 0, CD0A0.Width, CD0A0.Height);
            g25.DrawImage(imgz7, drawArea9);
            imgz7.Dispose();

            pb.Image = newSS54;
            BGAAA.Text = wt.DocumentTitle;

            // Collect is called first so that unreachable image objects are queued for
            // finalization. WaitForPendingFinalizers then blocks until those finalizers have run
            // and released their native GDI+ memory. Reversing the two calls would wait on an
            // empty queue and free less.
            GC.Collect();
            // This blocks the calling thread, which here is the form's thread, until finalization
            // completes. The thumbnails are already assigned at this point, so the wait only
            // delays what follows this method.
            GC.WaitForPendingFinalizers();
        }
    }
}
