// Stand-in for MyDownloader's download manager: ShowForm brings up its (single) downloads window.
using System.ComponentModel;
using System.Windows.Forms;

namespace MyDownloader.App.UI
{
    public class DownloadManagerComponent : Component
    {
        private Form form;

        public void ShowForm()
        {
            if (form == null || form.IsDisposed)
            {
                form = new Form { Text = "Downloads" };
            }
            form.Show();
            form.Activate();
        }
    }
}
