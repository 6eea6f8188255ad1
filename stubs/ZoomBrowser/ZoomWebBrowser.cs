// Stand-in for the zoom browser class: a WinForms WebBrowser whose Zoom(percent) scales the page's body.
// Mono's WebBrowser can neither print nor save a page, so the stand-in prints and saves the page it was sent to itself.
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace ZoomBrowser
{
    public class ZoomWebBrowser : WebBrowser
    {
        public void Zoom(int percent)
        {
            if (Document?.Body != null)
            {
                Document.Body.Style = "zoom:" + percent + "%";
            }
        }

        private string address;

        public new void Navigate(string url)
        {
            address = url;
            base.Navigate(url);
        }

        public new void ShowPrintDialog()
        {
            var document = new PrintDocument();
            document.PrintPage += (s, e) => e.Graphics.DrawString(Page(), Font, Brushes.Black, e.MarginBounds);
            if (new PrintDialog { Document = document }.ShowDialog() == DialogResult.OK)
            {
                document.Print();
            }
        }

        public new void ShowSaveAsDialog()
        {
            var dialog = new SaveFileDialog { Filter = "Web page|*.html" };
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                File.WriteAllText(dialog.FileName, Page());
            }
        }

        // The page's text: an address, or a file path relative to the working folder.
        private string Page()
        {
            return new WebClient().DownloadString(new Uri(new Uri(Environment.CurrentDirectory + "/"), address.Replace('\\', '/')));
        }
    }
}
