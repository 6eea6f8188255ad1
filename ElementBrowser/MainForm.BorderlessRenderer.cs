namespace ElementBrowser
{
using System.Windows.Forms;
public partial class MainForm : System.Windows.Forms.Form
{
    public class MySR : System.Windows.Forms.ToolStripSystemRenderer
    {

        public MySR() : base()
        {
        }

        protected override void OnRenderToolStripBorder(System.Windows.Forms.ToolStripRenderEventArgs e)
        {
        }
    }
}
}
