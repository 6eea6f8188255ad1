// Stand-in for Ie7Clone's document explorer: a window showing a page's source above the page itself.
using System.Windows.Forms;

namespace Ie7Clone
{
    public class frmDocExplorer : Form
    {
        public RichTextBox rtbSource = new RichTextBox { Dock = DockStyle.Fill };
        public WebBrowser deWB = new WebBrowser { Dock = DockStyle.Bottom };

        public frmDocExplorer()
        {
            Text = "Document Explorer";
            Controls.Add(rtbSource);
            Controls.Add(deWB);
        }
    }
}
