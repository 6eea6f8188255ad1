namespace ElementBrowser
{
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Shows a page's source, put in SourceBox by the caller.
    /// </summary>
    public class Viewcode : Form
    {
        public readonly TextBox SourceBox = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false, Dock = DockStyle.Fill, Font = new Font(FontFamily.GenericMonospace, 9f) };

        public Viewcode()
        {
            Controls.Add(SourceBox);
            ClientSize = new Size(640, 480);
        }
    }
}
