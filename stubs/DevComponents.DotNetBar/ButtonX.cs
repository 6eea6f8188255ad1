// Stand-in for DevComponents.DotNetBar's ButtonX: a plain WinForms button with the members the project sets.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public enum eButtonColor { Flat, Office2007WithBackground, OrangeWithBackground, BlueWithBackground }

    public class ButtonX : Button
    {
        private readonly ToolTip toolTip = new ToolTip();
        private string tooltip = "";
        private Image normalImage;

        public eButtonColor ColorTable { get; set; }

        // Whether the hover fades in; the stand-in swaps images without fading.
        public bool FadeEffect { get; set; }

        // Shown instead of Image while the mouse is over the button.
        public Image HoverImage { get; set; }

        public string Tooltip
        {
            get { return tooltip; }
            set { tooltip = value ?? ""; toolTip.SetToolTip(this, tooltip); }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            if (HoverImage != null)
            {
                normalImage = Image;
                Image = HoverImage;
            }
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            if (HoverImage != null)
            {
                Image = normalImage;
            }
            base.OnMouseLeave(e);
        }
    }
}
