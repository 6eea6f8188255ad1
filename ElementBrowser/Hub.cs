namespace ElementBrowser
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// The hub page (ui://hub): previews of the eight most recent sites in the stored history, the
    /// user's picture and the ways on. A preview click puts that site's address in ClickedURL; the
    /// browser's own handler on the same Click then loads it.
    /// </summary>
    public class Hub : UserControl
    {
        public readonly Button site1Preview = new Button(), site2Preview = new Button(), site3Preview = new Button(), site4Preview = new Button(),
            site5Preview = new Button(), site6Preview = new Button(), site7Preview = new Button(), site8Preview = new Button();
        public readonly Button GoToHomePage, buttonX2, GoToFullHistory, GoToNewTab, GoToElementOne;
        public readonly PictureBox UserPic = new PictureBox { Location = new Point(20, 15), Size = new Size(48, 48), SizeMode = PictureBoxSizeMode.Zoom };
        public readonly Label ClickedURL = new Label { Visible = false };
        private readonly Button[] previews;

        public Hub()
        {
            BackColor = Color.White;
            Size = new Size(720, 330);
            Controls.Add(UserPic);
            Controls.Add(ClickedURL);
            GoToHomePage = AddButton("Home page", 90, 25);
            GoToFullHistory = AddButton("Full history", 220, 25);
            GoToNewTab = AddButton("New tab", 350, 25);
            GoToElementOne = AddButton("Element One", 480, 25);
            buttonX2 = AddButton("Close", 610, 25);
            previews = new[] { site1Preview, site2Preview, site3Preview, site4Preview, site5Preview, site6Preview, site7Preview, site8Preview };
            for (int i = 0; i < previews.Length; i++)
            {
                previews[i].Bounds = new Rectangle(20 + i % 4 * 175, 80 + i / 4 * 120, 165, 110);
                previews[i].Click += (s, e) => ClickedURL.Text = ((Button)s).Text;
                Controls.Add(previews[i]);
            }
        }

        private Button AddButton(string text, int x, int y)
        {
            var button = new Button { Text = text, Bounds = new Rectangle(x, y, 120, 28) };
            Controls.Add(button);
            return button;
        }

        // The previews follow the history each time the hub is shown.
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            for (int i = 0; i < previews.Length; i++)
            {
                previews[i].Text = (string)Properties.Settings.Default["HistoryItem" + (i + 1)];
            }
        }
    }
}
