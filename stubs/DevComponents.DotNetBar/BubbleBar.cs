// Stand-in for DevComponents.DotNetBar's bubble bar (the dock): a panel holding bubble buttons, whose Click
// carries ClickEventArgs and whose TooltipText the browser uses as the button's address.
using System;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class ClickEventArgs : EventArgs { }

    public delegate void ClickEventHandler(object sender, ClickEventArgs e);

    public class BubbleBar : Panel { }

    public class BubbleButton : ButtonX
    {
        public new event ClickEventHandler Click;

        public string TooltipText
        {
            get { return Tooltip; }
            set { Tooltip = value; }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            Click?.Invoke(this, new ClickEventArgs());
        }
    }
}
