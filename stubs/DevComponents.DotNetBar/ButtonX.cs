// Stand-in for DevComponents.DotNetBar's ButtonX: a plain WinForms button with the members the project sets.
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public enum eButtonColor { Flat, Office2007WithBackground, OrangeWithBackground, BlueWithBackground }

    public class ButtonX : Button
    {
        private readonly ToolTip toolTip = new ToolTip();
        private string tooltip = "";

        public eButtonColor ColorTable { get; set; }

        public string Tooltip
        {
            get { return tooltip; }
            set { tooltip = value ?? ""; toolTip.SetToolTip(this, tooltip); }
        }
    }
}
