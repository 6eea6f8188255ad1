/*
 * Refreshes the nine tab thumbnails and tab labels. Each web view is rendered into a bitmap, that
 * bitmap is copied into a second one of the same size using chosen Graphics settings, the copy
 * goes to the tab's picture box, and the view's document title goes to the tab's button. The two
 * methods run the same sequence, Tab1 through Tab9, and differ only in three rendering settings:
 * high-quality compositing, smoothing and bicubic interpolation, or high-speed compositing and
 * smoothing with default interpolation. Neither takes arguments or returns a value. Both work only
 * on the form's controls and end with a forced collection followed by a wait for finalizers.
 */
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
            // rectangle here takes its size from Tab1Browser, so all nine thumbnails share one size
            // whatever size the other views are. If Tab1Browser has zero width or height, the Bitmap
            // constructor throws ArgumentException and no thumbnail after that point is updated.
            var captureBitmap = new Bitmap(Tab1Browser.Width, Tab1Browser.Height);
            // The capture area starts at the origin and matches the bitmap's size, so the view is
            // drawn into the whole bitmap from its top-left corner with no margin.
            var captureArea = new Rectangle(0, 0, Tab1Browser.Width, Tab1Browser.Height);
            Tab1Browser.DrawToBitmap(captureBitmap, captureArea);

            // From here the raw capture is only the source for the copy below. It is disposed once
            // that copy is drawn, and only the copy reaches the picture box.
            // Create Bitmap to scale to
            Image newSSquick = new Bitmap(Tab1Browser.Width, Tab1Browser.Height, captureBitmap.PixelFormat);

            // A bitmap made with only a width and height uses 32bpp ARGB, and the copy takes that
            // same format from the capture. Graphics.FromImage throws for indexed pixel formats,
            // so a target in an indexed format would fail here.
            Graphics graphics = Graphics.FromImage(newSSquick);

            // These three settings bind to this Graphics only and affect nothing drawn through the
            // other Graphics objects. With source and target both Tab1Browser's size, the draw is
            // pixel for pixel, so interpolation has its full effect only if the two sizes ever
            // differ.
            graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

            Rectangle drawArea = new Rectangle(0, 0, Tab1Browser.Width, Tab1Browser.Height);
            // DrawImage with a Rectangle stretches the whole source to fill that rectangle. For an
            // 800 by 600 capture into an 800 by 600 area, the scale is 800/800 = 1 on both axes.
            graphics.DrawImage(captureBitmap, drawArea);

            // The capture is disposed only after DrawImage has returned, because drawing from a
            // disposed image fails. After this line nothing reads the capture again.
            captureBitmap.Dispose();

            // The picture box holds a reference to this bitmap and paints from it, so the bitmap
            // has to stay undisposed while it is shown. It remains in use until a later refresh
            // assigns a new image.
            Tab1Indicator.Image = newSSquick;

            // A tab's thumbnail and title are set back to back. An exception thrown later in the
            // method therefore leaves every earlier tab fully updated and every later tab with its
            // old image and text.
            Tab1Button.Text = Tab1Browser.DocumentTitle;
            var captureBitmap2 = new Bitmap(Tab1Browser.Width, Tab1Browser.Height);
            var captureArea2 = new Rectangle(0, 0, Tab1Browser.Width, Tab1Browser.Height);
            // The target rectangle here is again Tab1Browser's size. If Tab2Browser differs in
            // size, its rendering is placed into a rectangle of Tab1Browser's dimensions rather
            // than its own.
            Tab2Browser.DrawToBitmap(captureBitmap2, captureArea2);

            // Multiplying by 1 keeps the target the same size as the capture. Both the capture and
            // the target take Tab1Browser's dimensions even though Tab2Browser is the view being drawn.
            Image newSS2 = new Bitmap(Tab1Browser.Width * 1, Tab1Browser.Height * 1, captureBitmap2.PixelFormat);
            // The local names do not follow the tab numbers. For tabs 2 to 9, the Graphics objects
            // are g1, g, g2, g21, g22, g23, g24 and g25, and the copies are newSS2, newSS3,
            // newSS4, newSS41, newSS51, newSS52, newSS53 and newSS54.
            Graphics g1 = Graphics.FromImage(newSS2);

            // Use a bicubic/low-pass filter for complex images
            g1.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            g1.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            g1.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

            var drawArea2 = new Rectangle(0, 0, Tab1Browser.Width, Tab1Browser.Height);
            // As with the first tab, the capture is copied at a scale of 1 into the new bitmap,
            // and that copy is what the picture box receives.
            g1.DrawImage(captureBitmap2, drawArea2);
            captureBitmap2.Dispose();
            
            // The image is assigned only after the draw has finished, so the picture box never
            // shows a half-drawn bitmap.
            Tab2Indicator.Image = newSS2;
            Tab2Button.Text = Tab2Browser.DocumentTitle;

            var captureBitmap3 = new Bitmap(Tab1Browser.Width, Tab1Browser.Height);
            var captureArea3 = new Rectangle(0, 0, Tab1Browser.Width, Tab1Browser.Height);
            // The same capture, copy and dispose steps repeat for each remaining view. Only the
            // source view, picture box and label change, in the pairs Tab3Browser/Tab3Indicator/Tab3Button, Tab4Browser/Tab4Indicator/Tab4Button,
            // Tab5Browser/Tab5Indicator/Tab5Button, Tab6Browser/Tab6Indicator/Tab6Button, Tab7Browser/Tab7Indicator/Tab7Button, Tab8Browser/Tab8Indicator/Tab8Button and Tab9Browser/Tab9Indicator/Tab9Button.
            Tab3Browser.DrawToBitmap(captureBitmap3, captureArea3);
            // Tab3's copy goes into newSS3 and uses the Graphics named g. Each tab gets its own
            // Graphics object because each one targets a different bitmap.
            Image newSS3 = new Bitmap(Tab1Browser.Width * 1, Tab1Browser.Height * 1, captureBitmap3.PixelFormat);
            Graphics g = Graphics.FromImage(newSS3);

            // Use a bicubic/low-pass filter for complex images
            g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

            var drawArea3 = new Rectangle(0, 0, Tab1Browser.Width, Tab1Browser.Height);
            g.DrawImage(captureBitmap3, drawArea3);
            // Disposal follows the draw here as well. Moving this above the DrawImage call would
            // break the copy for Tab3.
            captureBitmap3.Dispose();
            
            Tab3Indicator.Image = newSS3;
            Tab3Button.Text = Tab3Browser.DocumentTitle;

            var captureBitmap4 = new Bitmap(Tab1Browser.Width, Tab1Browser.Height);
            var captureArea4 = new Rectangle(0, 0, Tab1Browser.Width, Tab1Browser.Height);
            Tab4Browser.DrawToBitmap(captureBitmap4, captureArea4);
            Image newSS4 = new Bitmap(Tab1Browser.Width * 1, Tab1Browser.Height * 1, captureBitmap4.PixelFormat);
            Graphics g2 = Graphics.FromImage(newSS4);

            // Use a bicubic/low-pass filter for complex images
            g2.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            g2.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            g2.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

            var drawArea4 = new Rectangle(0, 0, Tab1Browser.Width, Tab1Browser.Height);
            g2.DrawImage(captureBitmap4, drawArea4);
            captureBitmap4.Dispose();
            
            Tab4Indicator.Image = newSS4;
            Tab4Button.Text = Tab4Browser.DocumentTitle;

            var captureBitmap5 = new Bitmap(Tab1Browser.Width, Tab1Browser.Height);
            var captureArea5 = new Rectangle(0, 0, Tab1Browser.Width, Tab1Browser.Height);
            Tab5Browser.DrawToBitmap(captureBitmap5, captureArea5);
            // Tab5's copy is newSS41 with Graphics g21. The suffix does not match the tab number,
            // so the pairing in Tab5Indicator below is what ties it to Tab5.
            Image newSS41 = new Bitmap(Tab1Browser.Width * 1, Tab1Browser.Height * 1, captureBitmap5.PixelFormat);
            Graphics g21 = Graphics.FromImage(newSS41);

            // Use a bicubic/low-pass filter for complex images
            g21.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            g21.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            g21.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

            var drawArea5 = new Rectangle(0, 0, Tab1Browser.Width, Tab1Browser.Height);
            g21.DrawImage(captureBitmap5, drawArea5);
            captureBitmap5.Dispose();
            
            Tab5Indicator.Image = newSS41;
            Tab5Button.Text = Tab5Browser.DocumentTitle;

            var captureBitmap6 = new Bitmap(Tab1Browser.Width, Tab1Browser.Height);
            var captureArea6 = new Rectangle(0, 0, Tab1Browser.Width, Tab1Browser.Height);
            Tab6Browser.DrawToBitmap(captureBitmap6, captureArea6);
            Image newSS51 = new Bitmap(Tab1Browser.Width * 1, Tab1Browser.Height * 1, captureBitmap6.PixelFormat);
            Graphics g22 = Graphics.FromImage(newSS51);

            // Use a bicubic/low-pass filter for complex images
            g22.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            g22.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            g22.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

            var drawArea6 = new Rectangle(0, 0, Tab1Browser.Width, Tab1Browser.Height);
            g22.DrawImage(captureBitmap6, drawArea6);
            captureBitmap6.Dispose();
            
            Tab6Indicator.Image = newSS51;
            Tab6Button.Text = Tab6Browser.DocumentTitle;

            var captureBitmap7 = new Bitmap(Tab1Browser.Width, Tab1Browser.Height);
            var captureArea7 = new Rectangle(0, 0, Tab1Browser.Width, Tab1Browser.Height);
            // Tab7 is captured into a bitmap sized from Tab1Browser, exactly like the others, no
            // matter what Tab7Browser's own size is.
            Tab7Browser.DrawToBitmap(captureBitmap7, captureArea7);
            Image newSS52 = new Bitmap(Tab1Browser.Width * 1, Tab1Browser.Height * 1, captureBitmap7.PixelFormat);
            Graphics g23 = Graphics.FromImage(newSS52);

            // Use a bicubic/low-pass filter for complex images
            g23.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            g23.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            g23.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

            var drawArea7 = new Rectangle(0, 0, Tab1Browser.Width, Tab1Browser.Height);
            g23.DrawImage(captureBitmap7, drawArea7);
            captureBitmap7.Dispose();
            
            Tab7Indicator.Image = newSS52;
            Tab7Button.Text = Tab7Browser.DocumentTitle;

            var captureBitmap8 = new Bitmap(Tab1Browser.Width, Tab1Browser.Height);
            var captureArea8 = new Rectangle(0, 0, Tab1Browser.Width, Tab1Browser.Height);
            Tab8Browser.DrawToBitmap(captureBitmap8, captureArea8);
            Image newSS53 = new Bitmap(Tab1Browser.Width * 1, Tab1Browser.Height * 1, captureBitmap8.PixelFormat);
            Graphics g24 = Graphics.FromImage(newSS53);

            // Use a bicubic/low-pass filter for complex images
            g24.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            g24.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            g24.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

            var drawArea8 = new Rectangle(0, 0, Tab1Browser.Width, Tab1Browser.Height);
            g24.DrawImage(captureBitmap8, drawArea8);
            captureBitmap8.Dispose();
            
            Tab8Indicator.Image = newSS53;
            Tab8Button.Text = Tab8Browser.DocumentTitle;

            var captureBitmap9 = new Bitmap(Tab1Browser.Width, Tab1Browser.Height);
            var captureArea9 = new Rectangle(0, 0, Tab1Browser.Width, Tab1Browser.Height);
            // Tab9 is the last view captured. Once its title is set, every tab from 1 to 9 has
            // been refreshed in this call.
            Tab9Browser.DrawToBitmap(captureBitmap9, captureArea9);
            Image newSS54 = new Bitmap(Tab1Browser.Width * 1, Tab1Browser.Height * 1, captureBitmap9.PixelFormat);
            Graphics g25 = Graphics.FromImage(newSS54);

            // Use a bicubic/low-pass filter for complex images
            g25.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            g25.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            g25.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

            var drawArea9 = new Rectangle(0, 0, Tab1Browser.Width, Tab1Browser.Height);
            g25.DrawImage(captureBitmap9, drawArea9);
            captureBitmap9.Dispose();
            
            Tab9Indicator.Image = newSS54;
            // As in the normal-speed mode, this mode ends by forcing a garbage collection, which frees
            // the pictures replaced above and the Graphics objects drawn with.
            Tab9Button.Text = Tab9Browser.DocumentTitle;
            // GC.Collect with no arguments forces a blocking collection of all generations on the
            // calling thread, so the UI pauses for its length.
            GC.Collect();
            // This blocks until the finalizer queue has been processed. Objects whose finalizers
            // run here are reclaimed by a later collection, not by the one above.
            GC.WaitForPendingFinalizers();
        }

        // Normal Speed Screenshots
        private void NormalScreenshots()
        {
            // These are the same steps, in the same order, with the same Tab1Browser-based sizes
            // as HighQualityScreenshots. A change to sizes, controls or order belongs in both
            // methods if the two modes are to keep producing thumbnails of the same size and
            // layout.
            var captureBitmap = new Bitmap(Tab1Browser.Width, Tab1Browser.Height);
            var captureArea = new Rectangle(0, 0, Tab1Browser.Width, Tab1Browser.Height);
            Tab1Browser.DrawToBitmap(captureBitmap, captureArea);

            // Create Bitmap to scale to
            Image newSSquick = new Bitmap(Tab1Browser.Width, Tab1Browser.Height, captureBitmap.PixelFormat);

            // The Graphics targets the copy, not the capture, so the settings that follow apply
            // only to the bitmap that ends up in the picture box.
            Graphics graphics = Graphics.FromImage(newSSquick);

            // HighSpeed compositing and smoothing plus Default interpolation are the only
            // difference from the high-quality mode. Because the draw is one to one, the visible
            // difference between the modes is mostly limited to how each pixel is composited.
            graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighSpeed;
            graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
            graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Default;

            Rectangle drawArea = new Rectangle(0, 0, Tab1Browser.Width, Tab1Browser.Height);
            // The whole capture is stretched into drawArea. Since both are Tab1Browser's width by
            // height, the scale works out to exactly 1.
            graphics.DrawImage(captureBitmap, drawArea);

            // Disposal comes after the draw for the same reason as in the high-quality mode:
            // DrawImage must finish reading the capture first.
            captureBitmap.Dispose();

            // Assigning here replaces whatever image Tab1Indicator held before. Both methods write
            // to the same nine picture boxes, so whichever method runs last decides what is shown.
            Tab1Indicator.Image = newSSquick;

            Tab1Button.Text = Tab1Browser.DocumentTitle;
            var captureBitmap2 = new Bitmap(Tab1Browser.Width, Tab1Browser.Height);
            var captureArea2 = new Rectangle(0, 0, Tab1Browser.Width, Tab1Browser.Height);
            // Tab2Browser is rendered into a bitmap and rectangle sized from Tab1Browser, just as
            // in the high-quality mode.
            Tab2Browser.DrawToBitmap(captureBitmap2, captureArea2);

            // The target keeps Tab1Browser's size and the capture's pixel format, so the draw below is a
            // straight copy.
            Image newSS2 = new Bitmap(Tab1Browser.Width*1, Tab1Browser.Height*1, captureBitmap2.PixelFormat);
            Graphics g1 = Graphics.FromImage(newSS2);

            g1.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighSpeed;
            g1.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
            g1.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Default;

            var drawArea2 = new Rectangle(0, 0, Tab1Browser.Width, Tab1Browser.Height);
            // This copies the Tab2 capture at a scale of 1 using the high-speed settings set on g1
            // just above.
            g1.DrawImage(captureBitmap2, drawArea2);
            captureBitmap2.Dispose();

            Tab2Indicator.Image = newSS2;
            Tab2Button.Text = Tab2Browser.DocumentTitle;

            var captureBitmap3 = new Bitmap(Tab1Browser.Width, Tab1Browser.Height);
            var captureArea3 = new Rectangle(0, 0, Tab1Browser.Width, Tab1Browser.Height);
            Tab3Browser.DrawToBitmap(captureBitmap3, captureArea3);
            // The Tab3 copy keeps the capture's pixel format, 32bpp ARGB from the plain Bitmap
            // constructor, which is the format Graphics.FromImage needs on the next line.
            Image newSS3 = new Bitmap(Tab1Browser.Width * 1, Tab1Browser.Height * 1, captureBitmap3.PixelFormat);
            Graphics g = Graphics.FromImage(newSS3);

            g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighSpeed;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Default;

            var drawArea3 = new Rectangle(0, 0, Tab1Browser.Width, Tab1Browser.Height);
            g.DrawImage(captureBitmap3, drawArea3);
            captureBitmap3.Dispose();

            Tab3Indicator.Image = newSS3;
            Tab3Button.Text = Tab3Browser.DocumentTitle;

            var captureBitmap4 = new Bitmap(Tab1Browser.Width, Tab1Browser.Height);
            var captureArea4 = new Rectangle(0, 0, Tab1Browser.Width, Tab1Browser.Height);
            Tab4Browser.DrawToBitmap(captureBitmap4, captureArea4);
            // Tab4 follows the same capture, copy, dispose and assign order. Only the Graphics
            // settings differ from the high-quality version.
            Image newSS4 = new Bitmap(Tab1Browser.Width * 1, Tab1Browser.Height * 1, captureBitmap4.PixelFormat);
            Graphics g2 = Graphics.FromImage(newSS4);

            g2.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighSpeed;
            g2.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
            g2.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Default;

            var drawArea4 = new Rectangle(0, 0, Tab1Browser.Width, Tab1Browser.Height);
            g2.DrawImage(captureBitmap4, drawArea4);
            captureBitmap4.Dispose();

            Tab4Indicator.Image = newSS4;
            Tab4Button.Text = Tab4Browser.DocumentTitle;
            
            var captureBitmap5 = new Bitmap(Tab1Browser.Width, Tab1Browser.Height);
            var captureArea5 = new Rectangle(0, 0, Tab1Browser.Width, Tab1Browser.Height);
            Tab5Browser.DrawToBitmap(captureBitmap5, captureArea5);
            // As in the other method, the Tab5 copy is named newSS41 and drawn through g21.
            Image newSS41 = new Bitmap(Tab1Browser.Width * 1, Tab1Browser.Height * 1, captureBitmap5.PixelFormat);
            Graphics g21 = Graphics.FromImage(newSS41);

            g21.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighSpeed;
            g21.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
            g21.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Default;

            var drawArea5 = new Rectangle(0, 0, Tab1Browser.Width, Tab1Browser.Height);
            g21.DrawImage(captureBitmap5, drawArea5);
            captureBitmap5.Dispose();

            Tab5Indicator.Image = newSS41;
            Tab5Button.Text = Tab5Browser.DocumentTitle;

            var captureBitmap6 = new Bitmap(Tab1Browser.Width, Tab1Browser.Height);
            var captureArea6 = new Rectangle(0, 0, Tab1Browser.Width, Tab1Browser.Height);
            Tab6Browser.DrawToBitmap(captureBitmap6, captureArea6);
            // Tab6's copy is newSS51. A change to its size or format needs the matching change in
            // the other method to keep the two modes alike.
            Image newSS51 = new Bitmap(Tab1Browser.Width * 1, Tab1Browser.Height * 1, captureBitmap6.PixelFormat);
            Graphics g22 = Graphics.FromImage(newSS51);

            g22.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighSpeed;
            g22.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
            g22.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Default;

            var drawArea6 = new Rectangle(0, 0, Tab1Browser.Width, Tab1Browser.Height);
            g22.DrawImage(captureBitmap6, drawArea6);
            captureBitmap6.Dispose();

            Tab6Indicator.Image = newSS51;
            Tab6Button.Text = Tab6Browser.DocumentTitle;
            
            var captureBitmap7 = new Bitmap(Tab1Browser.Width, Tab1Browser.Height);
            var captureArea7 = new Rectangle(0, 0, Tab1Browser.Width, Tab1Browser.Height);
            Tab7Browser.DrawToBitmap(captureBitmap7, captureArea7);
            // The Tab7 copy takes Tab1Browser's dimensions. If Tab1Browser has zero width or
            // height, the constructors throw before this point and the later tabs keep their old
            // images.
            Image newSS52 = new Bitmap(Tab1Browser.Width * 1, Tab1Browser.Height * 1, captureBitmap7.PixelFormat);
            Graphics g23 = Graphics.FromImage(newSS52);

            g23.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighSpeed;
            g23.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
            g23.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Default;

            var drawArea7 = new Rectangle(0, 0, Tab1Browser.Width, Tab1Browser.Height);
            g23.DrawImage(captureBitmap7, drawArea7);
            captureBitmap7.Dispose();

            Tab7Indicator.Image = newSS52;
            Tab7Button.Text = Tab7Browser.DocumentTitle;

            var captureBitmap8 = new Bitmap(Tab1Browser.Width, Tab1Browser.Height);
            var captureArea8 = new Rectangle(0, 0, Tab1Browser.Width, Tab1Browser.Height);
            Tab8Browser.DrawToBitmap(captureBitmap8, captureArea8);
            Image newSS53 = new Bitmap(Tab1Browser.Width * 1, Tab1Browser.Height * 1, captureBitmap8.PixelFormat);
            Graphics g24 = Graphics.FromImage(newSS53);

            g24.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighSpeed;
            g24.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
            g24.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Default;

            var drawArea8 = new Rectangle(0, 0, Tab1Browser.Width, Tab1Browser.Height);
            g24.DrawImage(captureBitmap8, drawArea8);
            captureBitmap8.Dispose();

            Tab8Indicator.Image = newSS53;
            Tab8Button.Text = Tab8Browser.DocumentTitle;

            var captureBitmap9 = new Bitmap(Tab1Browser.Width, Tab1Browser.Height);
            var captureArea9 = new Rectangle(0, 0, Tab1Browser.Width, Tab1Browser.Height);
            // The Tab9 capture is the last view rendered in this mode, and it uses the same
            // Tab1Browser-based rectangle as every earlier tab.
            Tab9Browser.DrawToBitmap(captureBitmap9, captureArea9);
            Image newSS54 = new Bitmap(Tab1Browser.Width * 1, Tab1Browser.Height * 1, captureBitmap9.PixelFormat);
            Graphics g25 = Graphics.FromImage(newSS54);

            g25.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighSpeed;
            g25.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
            g25.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Default;

            var drawArea9 = new Rectangle(0, 0, Tab1Browser.Width, Tab1Browser.Height);
            g25.DrawImage(captureBitmap9, drawArea9);
            captureBitmap9.Dispose();

            // After this assignment and the title below, all nine picture boxes and buttons
            // reflect the views as they were during this call.
            Tab9Indicator.Image = newSS54;
            Tab9Button.Text = Tab9Browser.DocumentTitle;

            // Both methods end with this full blocking collection, so every call to either one
            // pays for a complete collection on the UI thread.
            GC.Collect();
            // The method returns only after pending finalizers have run, so the caller resumes
            // once that work is done.
            GC.WaitForPendingFinalizers();
        }
    }
}
