namespace ElementBrowser
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// The address bar's drop-down: the typed text to search for (SearchText) above the recent
    /// history (HistoryItem1 to 8). Picking an address puts it in StaticURL, whose TextChanged the
    /// browser handles by loading it.
    /// </summary>
    public class UrlSuggestions : UserControl
    {
        public readonly Panel panel1 = new Panel { Dock = DockStyle.Top, Height = 40 };
        public readonly Label SearchText = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft };
        public readonly PickedAddress StaticURL = new PickedAddress { Visible = false };
        private readonly ListBox history = new ListBox { Dock = DockStyle.Fill, BorderStyle = BorderStyle.None, IntegralHeight = false };

        public UrlSuggestions()
        {
            BackColor = Color.White;
            panel1.Controls.Add(SearchText);
            Controls.Add(history);
            Controls.Add(panel1);
            Controls.Add(StaticURL);
            history.Click += (s, e) =>
            {
                if (history.SelectedItem != null)
                {
                    StaticURL.Pick((string)history.SelectedItem);
                    Hide();
                }
            };
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            history.Items.Clear();
            for (int i = 1; i <= 8; i++)
            {
                var address = (string)Properties.Settings.Default["HistoryItem" + i];
                if (address != "")
                {
                    history.Items.Add(address);
                }
            }
        }

        /// <summary>The picked address: every pick raises TextChanged, a pick of the address already there included.</summary>
        public class PickedAddress : TextBox
        {
            public void Pick(string address)
            {
                if (address == Text) OnTextChanged(EventArgs.Empty); else Text = address;
            }
        }
    }
}
