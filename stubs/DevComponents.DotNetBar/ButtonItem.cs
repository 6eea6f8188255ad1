// Stand-in for DevComponents.DotNetBar's menu items: ButtonItem is a menu item, CheckBoxItem one that checks on click.
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class ButtonItem : ToolStripMenuItem { }

    public class CheckBoxItem : ToolStripMenuItem
    {
        public CheckBoxItem()
        {
            CheckOnClick = true;
        }
    }
}
