/*
 * Nests in MainForm a tool strip renderer that draws like the system renderer, except that its
 * empty border override draws no border.
 */
namespace ElementBrowser
{
using System.Windows.Forms;
public partial class MainForm : System.Windows.Forms.Form
{
    public class BorderlessToolStripRenderer : System.Windows.Forms.ToolStripSystemRenderer
    {

        protected override void OnRenderToolStripBorder(System.Windows.Forms.ToolStripRenderEventArgs e)
        {
        }
    }
}
}
