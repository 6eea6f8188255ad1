using System;
using System.Diagnostics;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using WebKit;

namespace ElementBrowser;

public partial class MainForm : Form
{
    private void advancedSettingsEditorToolStripMenuItem_Click(object? sender, System.EventArgs e)
    {
        try
        {
            B0AAA.Text = "about:config";
            CD0A0.Navigate(B0AAA.Text);
        }
        catch
        {
            ElementBrowser.ErrorReport errorReport = new ElementBrowser.ErrorReport();
            errorReport.ShowDialog();
        }
    }

    private void browserPluginsToolStripMenuItem_Click(object? sender, System.EventArgs e)
    {
        try
        {
            B0AAA.Text = "about:plugins";
            CD0A0.Navigate(B0AAA.Text);
        }
        catch
        {
            ElementBrowser.ErrorReport errorReport = new ElementBrowser.ErrorReport();
            errorReport.ShowDialog();
        }
    }

    private void cutToolStripMenuItem_Click(object? sender, System.EventArgs e)
    {
    }

    private void preferencesToolStripMenuItem_Click(object? sender, System.EventArgs e)
    {
        try
        {
            ElementBrowser.Preferences preferences = new ElementBrowser.Preferences();
            preferences.ShowDialog(this);
            preferences.Dispose();
        }
        catch
        {
            ElementBrowser.ErrorReport errorReport = new ElementBrowser.ErrorReport();
            errorReport.ShowDialog();
        }
    }

    private void newWindow2(object? sender, NewWindowRequestEventArgs e)
    {
        try
        {
            MainForm mainForm = new MainForm();
            mainForm.Show();
            // The new window opens at the URL the page asked for.
            mainForm.CD0A0.Navigate(e.Url);
        }
        catch
        {
            ElementBrowser.ErrorReport errorReport = new ElementBrowser.ErrorReport();
            errorReport.ShowDialog();
        }
    }

    private void toolStripMenuItem1_Click(object? sender, System.EventArgs e)
    {
        try
        {
            oh.Navigate(B0AAA.Text);
            oh.ShowPrintDialog();
        }
        catch
        {
            ElementBrowser.ErrorReport errorReport = new ElementBrowser.ErrorReport();
            errorReport.ShowDialog();
        }
    }

    private void pnlShelfs_Paint(object? sender, PaintEventArgs e)
    {
    }

    private void linkLabel2_LinkClicked(object? sender, LinkLabelLinkClickedEventArgs e)
    {
        try
        {
            C10A0.Enabled = true;
            C0AA0.Checked = false;
        }
        catch
        {
            ElementBrowser.ErrorReport errorReport = new ElementBrowser.ErrorReport();
            errorReport.ShowDialog();
        }
    }

    private void viewShelfsToolStripMenuItem_Click(object? sender, System.EventArgs e)
    {
        if (li.Visible)
        {
            C10A0.Enabled = true;
        }
        else
        {
            se.Enabled = true;
        }
        if (li.Visible)
        {
            C0AA0.Checked = true;
        }
        else
        {
            C0AA0.Checked = false;
        }
    }

    private void pagePropertiesToolStripMenuItem_Click(object? sender, System.EventArgs e)
    {
    }

    private void savePageAsToolStripMenuItem_Click(object? sender, System.EventArgs e)
    {
        try
        {
            // The page text is read from the shown browser's DocumentText, not from oh. The text is
            // written to a file whose name includes a new Guid, so repeated saves never collide.
            // That file is deleted after the Save As dialog returns.
            oh.Navigate(B0AAA.Text);
            if (!Directory.Exists("C:\\Temp"))
            {
                Directory.CreateDirectory("C:\\Temp");
            }
            // The path is relative, so it resolves against the process's current directory. The
            // C:\Temp directory created above is not part of this path. CreateText throws if
            // VirtualStore does not exist there, and the catch below then shows the error report.
            string path = "VirtualStore/GarbageCollector" + Guid.NewGuid().ToString() + ".html";
            StreamWriter streamWriter = File.CreateText(path);
            string documentText = (Properties.Settings.Default.ClassicTabs ? kk.browser : Array.Find(new[] { CD0A0, B2AAA, wn, wo, wp, wq, wr, ws, wt }, b => b.Visible)).DocumentText;
            streamWriter.Write(documentText);
            streamWriter.Flush();
            streamWriter.Close();
            oh.Navigate(path);
            oh.ShowSaveAsDialog();
            // This puts back the captured text in oh after the dialog has navigated oh to the
            // temporary file.
            oh.DocumentText = documentText;
            File.Delete(path);
        }
        catch
        {
            ElementBrowser.ErrorReport errorReport = new ElementBrowser.ErrorReport();
            errorReport.ShowDialog();
        }
    }

    /// <summary>
    /// Each completed navigation of hiddentrident opens a new, modeless source viewer window.
    /// </summary>
    public void hiddentrident_NavigateComplete(object sender, System.EventArgs e)
    {
        ElementBrowser.Viewcode viewcode = new ElementBrowser.Viewcode();
        viewcode.SourceBox.Text = hiddentrident.DocumentText;
        viewcode.Text = "Source of: " + hiddentrident.Url;
        viewcode.Show();
    }

    private void printToolStripMenuItem_Click(object? sender, System.EventArgs e)
    {
        try
        {
            oh.Navigate(B0AAA.Text);
            oh.ShowPrintDialog();
        }
        catch
        {
            ElementBrowser.ErrorReport errorReport = new ElementBrowser.ErrorReport();
            errorReport.ShowDialog();
        }
    }

    private void document_PrintPage(object sender, PrintPageEventArgs e)
    {
        string s = "In document_PrintPage method.";
        System.Drawing.Font font = new System.Drawing.Font("Arial", 35f, System.Drawing.FontStyle.Regular);
        e.Graphics.DrawString(s, font, System.Drawing.Brushes.Black, 10f, 10f);
        font.Dispose();
    }

    private void pnlFind_Paint(object? sender, PaintEventArgs e)
    {
    }

    private void linkLabel3_LinkClicked(object? sender, LinkLabelLinkClickedEventArgs e)
    {
    }

    private void findInPageToolStripMenuItem_Click(object? sender, System.EventArgs e)
    {
    }

    private void javaScriptDebugConsoleToolStripMenuItem_Click(object? sender, System.EventArgs e)
    {
        try
        {
            Process.Start("ElementKit.Framework.exe", "ElementBrowser.JavaScript.Debugger.dll");
        }
        catch
        {
            ElementBrowser.ErrorReport errorReport = new ElementBrowser.ErrorReport();
            errorReport.ShowDialog();
        }
    }

    private void orToolStripMenuItem_Click(object? sender, System.EventArgs e)
    {
        try
        {
            ElementBrowser.KnownIssues knownIssues = new ElementBrowser.KnownIssues();
            knownIssues.lblPageTitle.Text = CD0A0.DocumentTitle;
            knownIssues.URLBox.Text = CD0A0.Url.ToString();
            // DrawToBitmap captures CD0A0 at its current client size. If the width or height is 0,
            // the Bitmap constructor throws and the error report is shown.
            System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(CD0A0.Width, CD0A0.Height);
            System.Drawing.Rectangle targetBounds = new System.Drawing.Rectangle(0, 0, CD0A0.Width, CD0A0.Height);
            CD0A0.DrawToBitmap(bitmap, targetBounds);
            System.Drawing.Image image = bitmap;
            // The capture is copied into a second bitmap with the same pixel format. The first
            // bitmap can then be disposed while the copy stays owned by the report dialog.
            System.Drawing.Image image2 = new System.Drawing.Bitmap(CD0A0.Width, CD0A0.Height, image.PixelFormat);
            System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(image2);
            graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighSpeed;
            graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
            graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Default;
            System.Drawing.Rectangle destRect = new System.Drawing.Rectangle(0, 0, CD0A0.Width, CD0A0.Height);
            graphics.DrawImage(image, destRect);
            graphics.Dispose();
            image.Dispose();
            knownIssues.Screenshot.Image = image2;
            knownIssues.ShowDialog();
        }
        catch
        {
            ElementBrowser.ErrorReport errorReport = new ElementBrowser.ErrorReport();
            errorReport.ShowDialog();
        }
    }

    private void toolStripMenuItem4_Click(object? sender, System.EventArgs e)
    {
        try
        {
            MainForm mainForm = new MainForm();
            mainForm.Show();
            // The private start page loads only when the DockEnabled setting is the exact string
            // "Yes". Any failure to navigate is ignored, so the window still opens and gets the
            // private title.
            if (ElementBrowser.Properties.Settings.Default.DockEnabled == "Yes")
            {
                try
                {
                    mainForm.CD0A0.Navigate("about:privatebrowsing");
                }
                catch
                {
                }
            }
            mainForm.ln.Show();
            mainForm.Text = "Element Browser (Private) -";
        }
        catch
        {
            ElementBrowser.ErrorReport errorReport = new ElementBrowser.ErrorReport();
            errorReport.ShowDialog();
        }
    }

    private void newEncryptedSurfingWindowToolStripMenuItem_Click(object? sender, System.EventArgs e)
    {
        try
        {
            MainForm mainForm = new MainForm();
            mainForm.Show();
            // A navigation failure is ignored so the window still gets its Encrypted Surfing
            // title.
            try
            {
                mainForm.CD0A0.Navigate("http://surfing.example/start/cloak/");
            }
            catch
            {
            }
            mainForm.Text = "Element Browser (Encrypted Surfing) -";
        }
        catch
        {
            ElementBrowser.ErrorReport errorReport = new ElementBrowser.ErrorReport();
            errorReport.ShowDialog();
        }
    }

    private void scanForSpywareOnYourComputerToolStripMenuItem_Click(object? sender, System.EventArgs e)
    {
        Kill_Brontok.ScanForMalware scanForMalware = new Kill_Brontok.ScanForMalware();
        scanForMalware.Show();
    }

    private void clearPrivateDataToolStripMenuItem_Click(object? sender, System.EventArgs e)
    {
        ElementBrowser.ClearPrivateData clearPrivateData = new ElementBrowser.ClearPrivateData();
        if (clearPrivateData.ShowDialog() == DialogResult.OK)
        {
            historyList.Items.Clear();
            visitedUrls.Items.Clear();
        }
    }

    private void toolStripMenuItem6_Click(object? sender, System.EventArgs e)
    {
        try
        {
            if (BCAAA.Visible)
            {
                HideBookmarks();
            }
            else
            {
                ShowBookmarks();
            }
            // The shelf tab is selected even when the bookmarks are being hidden.
            qb.SelectedTab = qc;
        }
        catch
        {
            ElementBrowser.ErrorReport errorReport = new ElementBrowser.ErrorReport();
            errorReport.ShowDialog();
        }
    }

    private void toolStripMenuItem3_Click(object? sender, System.EventArgs e)
    {
        try
        {
            se.Enabled = true;
            OpenTab2();
        }
        catch
        {
            ElementBrowser.ErrorReport errorReport = new ElementBrowser.ErrorReport();
            errorReport.ShowDialog();
        }
    }

    private void toolStripMenuItem5_Click(object? sender, System.EventArgs e)
    {
        try
        {
            if (BCAAA.Visible)
            {
                HideBookmarks();
            }
            else
            {
                ShowBookmarks();
            }
            qb.SelectedTab = qd;
        }
        catch
        {
            ElementBrowser.ErrorReport errorReport = new ElementBrowser.ErrorReport();
            errorReport.ShowDialog();
        }
    }

    private void helpToolStripMenuItem_Click(object? sender, System.EventArgs e)
    {
        try
        {
            Process.Start("Element Browser Help.chm");
        }
        catch
        {
            ElementBrowser.ErrorReport errorReport = new ElementBrowser.ErrorReport();
            errorReport.ShowDialog();
        }
    }

    private void importOrExportToolStripMenuItem_Click(object? sender, System.EventArgs e)
    {
    }

    private void cboURL2_TextChanged(object? sender, System.EventArgs e)
    {
        C01A0.Visible = true;
        // Each text change shows C01A0 and copies the address text into it.
        C01A0.SearchText.Text = B0AAA.Text;
    }

    private void pnlTab1_MouseEnter(object? sender, System.EventArgs e)
    {
        try
        {
            // The hover images are read from a folder named after the Theme setting.
            // Image.FromFile keeps the file locked while the image is in use, and each hover loads
            // a new image.
            lj.BackgroundImage = System.Drawing.Image.FromFile("VirtualStore/Themes/" + ElementBrowser.Properties.Settings.Default.Theme + "/HoverTab.png");
        }
        catch
        {
            ElementBrowser.ErrorReport errorReport = new ElementBrowser.ErrorReport();
            errorReport.ShowDialog();
        }
    }

    private void Shelf1_Click(object? sender, System.EventArgs e)
    {
        CAAA0 = true;
        // AnimateWindow takes its flags as a bit mask; the bits in ᙅ are OR'd with 262145 when
        // CAAA0 is true, otherwise with 524288. CAAA0 is set to true just above, so only 262145 is
        // ever used here. The animation runs for 200 ms on the handle of the control being shown.
        AnimateWindow(CD0A0.Handle, 200, ᙅ | (CAAA0 ? 262145 : 524288));
        try
        {
            // This step shows only CD0A0 and hides the other eight browser controls. Each shelf
            // handler keeps this rule: exactly one of CD0A0, B2AAA and wn through wt is set
            // visible.
            CD0A0.Visible = true;
            B2AAA.Visible = false;
            wn.Visible = false;
            wo.Visible = false;
            wp.Visible = false;
            wq.Visible = false;
            wr.Visible = false;
            ws.Visible = false;
            wt.Visible = false;
        }
        catch
        {
            ElementBrowser.ErrorReport errorReport = new ElementBrowser.ErrorReport();
            errorReport.ShowDialog();
        }
    }

    private void FavClicked(object? sender, DigeratiTech.Windows.Forms.UrlClickEventArgs e)
    {
        try
        {
            // The URL goes to the first visible control in this order, from CD0A0 to wt.
            if (CD0A0.Visible)
            {
                CD0A0.Navigate(CCAA0.SelectedUrl);
            }
            else if (B2AAA.Visible)
            {
                B2AAA.Navigate(CCAA0.SelectedUrl);
            }
            else if (wn.Visible)
            {
                wn.Navigate(CCAA0.SelectedUrl);
            }
            else if (wo.Visible)
            {
                wo.Navigate(CCAA0.SelectedUrl);
            }
            else if (wp.Visible)
            {
                wp.Navigate(CCAA0.SelectedUrl);
            }
            else if (wq.Visible)
            {
                wq.Navigate(CCAA0.SelectedUrl);
            }
            else if (wr.Visible)
            {
                wr.Navigate(CCAA0.SelectedUrl);
            }
            else if (ws.Visible)
            {
                ws.Navigate(CCAA0.SelectedUrl);
            }
            else if (wt.Visible)
            {
                wt.Navigate(CCAA0.SelectedUrl);
            }
            // When LiveTabs is on, kk.browser (once a classic tab is selected) also loads the bookmark. This happens whether or not
            // a tab above took it.
            if (ElementBrowser.Properties.Settings.Default.LiveTabs)
            {
                kk?.browser.Navigate(CCAA0.SelectedUrl);
            }
        }
        catch
        {
            ElementBrowser.ErrorReport errorReport = new ElementBrowser.ErrorReport();
            errorReport.ShowDialog();
        }
    }

    private void renameSelectedBookmarkToolStripMenuItem_Click(object? sender, System.EventArgs e)
    {
        try
        {
            CCAA0.StartRename();
        }
        catch
        {
            ElementBrowser.ErrorReport errorReport = new ElementBrowser.ErrorReport();
            errorReport.ShowDialog();
        }
    }

    private void reloadBookmarksToolStripMenuItem_Click(object? sender, System.EventArgs e)
    {
        try
        {
            CCAA0.LoadFavorites();
        }
        catch
        {
            ElementBrowser.ErrorReport errorReport = new ElementBrowser.ErrorReport();
            errorReport.ShowDialog();
        }
    }

    private void toolStripMenuItem7_Click(object? sender, System.EventArgs e)
    {
        try
        {
            CCAA0.DeleteFromFavorites();
        }
        catch
        {
            ElementBrowser.ErrorReport errorReport = new ElementBrowser.ErrorReport();
            errorReport.ShowDialog();
        }
    }

    private void createNewFolderToolStripMenuItem_Click(object? sender, System.EventArgs e)
    {
    }

    private void addCurrentPageToBookmarksToolStripMenuItem_Click(object? sender, System.EventArgs e)
    {
        try
        {
            CCAA0.AddToFavorites(CD0A0.DocumentTitle, CD0A0.Url.ToString());
            // The first GetFolderPath result is discarded; the same folder is read again into
            // folderPath.
            Environment.GetFolderPath(Environment.SpecialFolder.Favorites);
            Environment.SpecialFolder folder = Environment.SpecialFolder.Favorites;
            string folderPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Favorites");
            // The relative bookmark store is copied into the user's Favorites folder, and then the
            // list is reloaded. Any failure in this method shows the error report.
            DirectoryInfo diSource = new DirectoryInfo("VirtualStore\\Bookmarks");
            DirectoryInfo target = new DirectoryInfo(folderPath);
            CreateAll(diSource, target);
            CCAA0.LoadFavorites();
        }
        catch
        {
            ElementBrowser.ErrorReport errorReport = new ElementBrowser.ErrorReport();
            errorReport.ShowDialog();
        }
    }

    /// <summary>
    /// This copies diSource into target recursively and creates missing target directories. Each
    /// file that fails to copy, including one whose name already exists in target because CopyTo
    /// does not overwrite, is skipped on its own. A missing diSource throws from GetFiles to the
    /// caller.
    /// </summary>
    private static void CreateAll(DirectoryInfo diSource, DirectoryInfo target)
    {
        if (!target.Exists)
        {
            target.Create();
        }
        FileInfo[] files = diSource.GetFiles();
        foreach (FileInfo fileInfo in files)
        {
            try
            {
                fileInfo.CopyTo(System.IO.Path.Combine(target.FullName, fileInfo.Name));
            }
            catch
            {
            }
        }
        DirectoryInfo[] directories = diSource.GetDirectories();
        foreach (DirectoryInfo directoryInfo in directories)
        {
            string path = System.IO.Path.Combine(target.FullName, directoryInfo.Name);
            // The recursion depth follows the depth of the source tree.
            CreateAll(directoryInfo, new DirectoryInfo(path));
        }
    }

    private void webKitBrowser2_Enter(object? sender, System.EventArgs e)
    {
    }

    private void toolStripButton1_Click(object? sender, System.EventArgs e)
    {
        HideBookmarks();
    }

    private void importExportToolStripMenuItem_Click(object? sender, System.EventArgs e)
    {
    }

    private void button1_Click(object? sender, System.EventArgs e)
    {
        try
        {
            ln.Hide();
            // Homepage.pref is read in full as the URL. A missing file throws, and the error
            // report is shown.
            B0AAA.Text = File.ReadAllText("VirtualStore\\Pref\\Homepage.pref");
            CD0A0.Navigate(B0AAA.Text);
        }
        catch
        {
            ElementBrowser.ErrorReport errorReport = new ElementBrowser.ErrorReport();
            errorReport.ShowDialog();
        }
    }

    private void copyToolStripMenuItem_Click(object? sender, System.EventArgs e)
    {
    }

    private void pasteToolStripMenuItem_Click(object? sender, System.EventArgs e)
    {
    }

    private void fullScreenToolStripMenuItem_Click(object? sender, System.EventArgs e)
    {
        try
        {
            ElementBrowser.FullScreenBrowser fullScreenBrowser = new ElementBrowser.FullScreenBrowser();
            fullScreenBrowser.FullScreenAx.Navigate(CD0A0.Url.ToString());
            // Visible is cleared before ShowDialog, because ShowDialog throws on a form that is
            // already visible. Any failure here is ignored.
            fullScreenBrowser.Visible = false;
            fullScreenBrowser.ShowDialog();
        }
        catch
        {
        }
    }

    private void cboURL3_TextChanged(object? sender, System.EventArgs e)
    {
    }

    private void downloadsToolStripMenuItem_Click(object? sender, System.EventArgs e)
    {
    }

    private void FullScreenShortcut(object? sender, KeyEventArgs e)
    {
        if (e.KeyCode == System.Windows.Forms.Keys.F11)
        {
            try
            {
                // The F11 key is marked handled and its key press suppressed so the key does not
                // reach other handlers.
                e.Handled = true;
                e.SuppressKeyPress = true;
                ElementBrowser.FullScreenBrowser fullScreenBrowser = new ElementBrowser.FullScreenBrowser();
                fullScreenBrowser.FullScreenAx.Navigate(CD0A0.Url.ToString());
                fullScreenBrowser.Visible = false;
                fullScreenBrowser.ShowDialog();
            }
            catch
            {
            }
        }
    }

    protected void Application_Error(object? sender, EventArgs e)
    {
        MessageBox.Show("Element Browser experienced an error.");
    }

    private void Shelf2_Click(object? sender, System.EventArgs e)
    {
        CAAA0 = true;
        // This uses the same flag mask as Shelf1_Click. CAAA0 was set to true just above, so
        // 262145 is the value OR'd in.
        AnimateWindow(B2AAA.Handle, 200, ᙅ | (CAAA0 ? 262145 : 524288));
        CD0A0.Visible = false;
        B2AAA.Visible = true;
        wn.Visible = false;
        wo.Visible = false;
        wp.Visible = false;
        wq.Visible = false;
        wr.Visible = false;
        ws.Visible = false;
        wt.Visible = false;
    }

    private void Shelf1_MouseEnter(object? sender, System.EventArgs e)
    {
        try
        {
            lj.BackgroundImage = System.Drawing.Image.FromFile("VirtualStore/Themes/" + ElementBrowser.Properties.Settings.Default.Theme + "/ShelfHover.bmp");
        }
        catch
        {
            ElementBrowser.ErrorReport errorReport = new ElementBrowser.ErrorReport();
            errorReport.ShowDialog();
        }
    }

    private void Shelf1_MouseLeave(object? sender, System.EventArgs e)
    {
        try
        {
            lj.BackgroundImage = System.Drawing.Image.FromFile("VirtualStore/Themes/" + ElementBrowser.Properties.Settings.Default.Theme + "/shelftabbg.png");
        }
        catch
        {
            ElementBrowser.ErrorReport errorReport = new ElementBrowser.ErrorReport();
            errorReport.ShowDialog();
        }
    }

    private void Shelf2_MouseEnter(object? sender, System.EventArgs e)
    {
        try
        {
            lm.BackgroundImage = System.Drawing.Image.FromFile("VirtualStore/Themes/" + ElementBrowser.Properties.Settings.Default.Theme + "/ShelfHover.bmp");
        }
        catch
        {
            ElementBrowser.ErrorReport errorReport = new ElementBrowser.ErrorReport();
            errorReport.ShowDialog();
        }
    }

    private void Shelf2_MouseLeave(object? sender, System.EventArgs e)
    {
        try
        {
            lm.BackgroundImage = System.Drawing.Image.FromFile("VirtualStore/Themes/" + ElementBrowser.Properties.Settings.Default.Theme + "/shelftabbg.png");
        }
        catch
        {
            ElementBrowser.ErrorReport errorReport = new ElementBrowser.ErrorReport();
            errorReport.ShowDialog();
        }
    }

    private void PrivateNotice_Paint(object? sender, PaintEventArgs e)
    {
    }

    private void Shelf1Label_TextChanged(object? sender, System.EventArgs e)
    {
    }

    private void Tab2Close_LinkClicked(object? sender, LinkLabelLinkClickedEventArgs e)
    {
        // The tab is cleared to about:blank before it is hidden, so no page in it keeps loading.
        // CD0A0 is then shown as the remaining tab, and every later tab's controls are hidden too.
        B2AAA.Navigate("about:blank");
        B2AAA.Hide();
        qq.Visible = false;
        lm.Visible = false;
        lu.Visible = false;
        CD0A0.Show();
        lv.Hide();
        wn.Hide();
        qp.Visible = false;
        C3AA0.Visible = false;
        lx.Visible = false;
        B3AAA.Hide();
        wo.Hide();
        qr.Visible = false;
        B4AAA.Visible = false;
        C4AA0.Visible = false;
        mg.Hide();
        wp.Hide();
        qu.Visible = false;
        ni.Visible = false;
        nj.Visible = false;
        nh.Hide();
        wq.Hide();
        qt.Visible = false;
        B7AAA.Visible = false;
        C7AA0.Visible = false;
        nk.Hide();
        wr.Hide();
        qs.Visible = false;
        nm.Visible = false;
        nn.Visible = false;
        nl.Hide();
        ws.Hide();
        CGAA0.Visible = false;
        ot.Visible = false;
        ou.Visible = false;
        os.Hide();
        wt.Hide();
        BGAAA.Visible = false;
        pa.Visible = false;
        pb.Visible = false;
        oz.Hide();
        // The closed state of tab 2 is saved at once, so it is kept across runs.
        ElementBrowser.Properties.Settings.Default.Tab2Open = false;
        ElementBrowser.Properties.Settings.Default.Save();
    }

    private void Tab1Close_LinkClicked(object? sender, LinkLabelLinkClickedEventArgs e)
    {
        CD0A0.Navigate("about:blank");
        B2AAA.Hide();
        qq.Visible = false;
        lm.Visible = false;
        lu.Visible = false;
        // Tab 1 is cleared to about:blank and stays shown as the remaining tab; every later tab is hidden.
        CD0A0.Show();
        lv.Hide();
        wn.Hide();
        qp.Visible = false;
        C3AA0.Visible = false;
        lx.Visible = false;
        B3AAA.Hide();
        wo.Hide();
        qr.Visible = false;
        B4AAA.Visible = false;
        C4AA0.Visible = false;
        mg.Hide();
        wp.Hide();
        qu.Visible = false;
        ni.Visible = false;
        nj.Visible = false;
        nh.Hide();
        wq.Hide();
        qt.Visible = false;
        B7AAA.Visible = false;
        C7AA0.Visible = false;
        nk.Hide();
        wr.Hide();
        qs.Visible = false;
        nm.Visible = false;
        nn.Visible = false;
        nl.Hide();
        ws.Hide();
        CGAA0.Visible = false;
        ot.Visible = false;
        ou.Visible = false;
        os.Hide();
        wt.Hide();
        BGAAA.Visible = false;
        pa.Visible = false;
        pb.Visible = false;
        oz.Hide();
    }

    private void closeTabToolStripMenuItem_Click(object? sender, System.EventArgs e)
    {
        B2AAA.Navigate("about:blank");
        B2AAA.Hide();
        qq.Visible = false;
        lm.Visible = false;
        lu.Visible = false;
        CD0A0.Show();
        lv.Hide();
        li.Hide();
    }

    private void bookmarkThisTabToolStripMenuItem_Click(object? sender, System.EventArgs e)
    {
        try
        {
            CCAA0.AddToFavorites(CD0A0.DocumentTitle, CD0A0.Url.ToString());
            // As in the menu handler above, a failure while adding, copying or reloading shows
            // the error report.
            Environment.GetFolderPath(Environment.SpecialFolder.Favorites);
            Environment.SpecialFolder folder = Environment.SpecialFolder.Favorites;
            string folderPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Favorites");
            DirectoryInfo diSource = new DirectoryInfo("VirtualStore\\Bookmarks");
            DirectoryInfo target = new DirectoryInfo(folderPath);
            CreateAll(diSource, target);
            CCAA0.LoadFavorites();
        }
        catch
        {
            ElementBrowser.ErrorReport errorReport = new ElementBrowser.ErrorReport();
            errorReport.ShowDialog();
        }
    }

    private void reloadTabToolStripMenuItem_Click(object? sender, System.EventArgs e)
    {
        // The visible tab reloads. If none of B2AAA and wn through wt is visible, CD0A0 is the
        // tab that reloads.
        if (B2AAA.Visible)
        {
            B2AAA.Refresh();
        }
        else if (wn.Visible)
        {
            wn.Refresh();
        }
        else if (wo.Visible)
        {
            wo.Refresh();
        }
        else if (wp.Visible)
        {
            wp.Refresh();
        }
        else if (wq.Visible)
        {
            wq.Refresh();
        }
        else if (wr.Visible)
        {
            wr.Refresh();
        }
        else if (ws.Visible)
        {
            ws.Refresh();
        }
        else if (wt.Visible)
        {
            wt.Refresh();
        }
        else
        {
            CD0A0.Refresh();
        }
    }

    private void newTabToolStripMenuItem_Click(object? sender, System.EventArgs e)
    {
    }

    private void closeShelfPaneToolStripMenuItem_Click(object? sender, System.EventArgs e)
    {
        C10A0.Enabled = true;
    }

    private void newtab_LinkClicked(object? sender, LinkLabelLinkClickedEventArgs e)
    {
        OpenTab2();
    }

    private void DoNothing()
    {
    }

    private void Shelf3_Click(object? sender, System.EventArgs e)
    {
        CAAA0 = true;
        // This uses the same flag mask as the other shelf clicks. The call animates wn before its
        // Visible flag is set below.
        AnimateWindow(wn.Handle, 200, ᙅ | (CAAA0 ? 262145 : 524288));
        CD0A0.Visible = false;
        B2AAA.Visible = false;
        wn.Visible = true;
        wo.Visible = false;
        wp.Visible = false;
        wq.Visible = false;
        wr.Visible = false;
        ws.Visible = false;
        wt.Visible = false;
    }

    private void Tab3Close_LinkClicked(object? sender, LinkLabelLinkClickedEventArgs e)
    {
        wn.Navigate("about:blank");
        wn.Hide();
        qp.Visible = false;
        C3AA0.Visible = false;
        lx.Visible = false;
        // B2AAA is shown here as the remaining tab, as the close link of tab 2 shows CD0A0.
        B2AAA.Show();
        B3AAA.Hide();
        wn.Hide();
        qp.Visible = false;
        C3AA0.Visible = false;
        lx.Visible = false;
        B3AAA.Hide();
        wo.Hide();
        qr.Visible = false;
        B4AAA.Visible = false;
        C4AA0.Visible = false;
        mg.Hide();
        wp.Hide();
        qu.Visible = false;
        ni.Visible = false;
        nj.Visible = false;
        nh.Hide();
        wq.Hide();
        qt.Visible = false;
        B7AAA.Visible = false;
        C7AA0.Visible = false;
        nk.Hide();
        wr.Hide();
        qs.Visible = false;
        nm.Visible = false;
        nn.Visible = false;
        nl.Hide();
        ws.Hide();
        CGAA0.Visible = false;
        ot.Visible = false;
        ou.Visible = false;
        os.Hide();
        wt.Hide();
        BGAAA.Visible = false;
        pa.Visible = false;
        pb.Visible = false;
        oz.Hide();
        ElementBrowser.Properties.Settings.Default.Tab3Open = false;
        ElementBrowser.Properties.Settings.Default.Save();
        // Closing tab 3 records "2" as the last spawned tab, after Tab3Open is saved as false.
        ElementBrowser.Properties.Settings.Default.LastSpawnedTab = "2";
        ElementBrowser.Properties.Settings.Default.Save();
    }

    private void Tab2CloseFromTab3_LinkClicked(object? sender, LinkLabelLinkClickedEventArgs e)
    {
        wn.Navigate("about:blank");
        wn.Hide();
        qp.Visible = false;
        C3AA0.Visible = false;
        lx.Visible = false;
        B2AAA.Show();
        B3AAA.Hide();
        wn.Hide();
        qp.Visible = false;
        C3AA0.Visible = false;
        lx.Visible = false;
        B3AAA.Hide();
        wo.Hide();
        qr.Visible = false;
        B4AAA.Visible = false;
        C4AA0.Visible = false;
        mg.Hide();
        wp.Hide();
        qu.Visible = false;
        ni.Visible = false;
        nj.Visible = false;
        nh.Hide();
        wq.Hide();
        qt.Visible = false;
        B7AAA.Visible = false;
        C7AA0.Visible = false;
        nk.Hide();
        wr.Hide();
        qs.Visible = false;
        nm.Visible = false;
        nn.Visible = false;
        nl.Hide();
        ws.Hide();
        CGAA0.Visible = false;
        ot.Visible = false;
        ou.Visible = false;
        os.Hide();
        wt.Hide();
        BGAAA.Visible = false;
        pa.Visible = false;
        pb.Visible = false;
        oz.Hide();
    }

    private void Shelf3_MouseEnter(object? sender, System.EventArgs e)
    {
        // Unlike Shelf1 and Shelf2, these handlers have no catch. A missing theme file throws out
        // of the handler.
        C3AA0.BackgroundImage = System.Drawing.Image.FromFile("VirtualStore/Themes/" + ElementBrowser.Properties.Settings.Default.Theme + "/ShelfHover.bmp");
    }

    private void Shelf3_MouseLeave(object? sender, System.EventArgs e)
    {
        C3AA0.BackgroundImage = System.Drawing.Image.FromFile("VirtualStore/Themes/" + ElementBrowser.Properties.Settings.Default.Theme + "/shelftabbg.png");
    }

    private void linkLabel4_LinkClicked(object? sender, LinkLabelLinkClickedEventArgs e)
    {
        try
        {
            qq.Visible = true;
            lm.Visible = true;
            lu.Visible = true;
            CD0A0.Visible = false;
            B2AAA.Visible = true;
            // This reads the same Homepage.pref as button1_Click. A missing file throws, and the
            // error report is shown.
            B0AAA.Text = File.ReadAllText("VirtualStore\\Pref\\Homepage.pref");
            B2AAA.Navigate(B0AAA.Text);
            C0AA0.Checked = true;
            lv.Show();
            qw.Show();
        }
        catch
        {
            ElementBrowser.ErrorReport errorReport = new ElementBrowser.ErrorReport();
            errorReport.ShowDialog();
        }
    }

    private void pictureBox3_Click(object? sender, System.EventArgs e)
    {
        CD0A0.Visible = false;
        B2AAA.Visible = false;
        wn.Visible = true;
        wo.Visible = false;
        wp.Visible = false;
        wq.Visible = false;
        wr.Visible = false;
        ws.Visible = false;
        wt.Visible = false;
        lz.Hide();
    }

    private void button2_Click(object sender, System.EventArgs e)
    {
        lz.Hide();
    }
}
