// Stand-in for the zoom browser class: a WinForms WebBrowser whose Zoom(percent) scales the page's body.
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
    }
}
