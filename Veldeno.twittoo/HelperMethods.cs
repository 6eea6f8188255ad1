using System;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Drawing;
using System.Security.Cryptography;
using System.Diagnostics;

using Veldeno.Twitter.Client;
using Veldeno.twittoo.Properties;

namespace Veldeno.twittoo {
    /// <summary>
    /// Defines the templates for the listcontrols used in the various windows.
    /// </summary>
    static class HelperTemplates {

        /// <summary>
        /// The metadata font, made on the first template and shared by all of them.
        /// </summary>
        private static Font _metaFont;

        /// <summary>
        /// Gets the template for the specified type.
        /// </summary>
        /// <param name="status">The status to bind to the template</param>
        /// <param name="type">The form type the template applies to</param>
        /// <param name="imageLoader">An image loader delegate</param>
        /// <param name="linkHandler">The handler for the links in the template</param>
        /// <param name="replyHandler">The handler for replying</param>
        /// <param name="retweetHandler">The handler for retweeting</param>
        /// <param name="directHandler">The handler for direct messaging</param>
        /// <param name="tip">The tooltip resource for the template</param>
        /// <returns></returns>
        public static TableLayoutPanel GetTemplate(TwitterStatus status, FormView type, ObjectCallback imageLoader, LinkLabelLinkClickedEventHandler linkHandler, ObjectCallback replyHandler, ObjectCallback retweetHandler, ObjectCallback directHandler, ToolTip tip) {
            TableLayoutPanel panel = new TableLayoutPanel();
            PictureBox pic = new PictureBox();
            LinkLabel lbl = new LinkLabel();

            // Layout is suspended while the controls are added and resumed just before returning,
            // so the panel lays out once.
            panel.SuspendLayout();
            
            // set the default panel settings
            panel.ColumnCount = 4; panel.RowCount = 2;
            // The first three 16 px columns hold the command buttons in row 1, while the avatar
            // spans all three in row 0, so 3 × 16 = 48 px matches the 48 px avatar width.
            panel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 16));
            panel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 16));
            panel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 16));
            panel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            panel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            panel.RowStyles.Add(new RowStyle(SizeType.Absolute, 16));
            panel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            panel.AutoSize = true;
            panel.Dock = DockStyle.Top;
            panel.Padding = new Padding(5);

            // The status travels on Tag so that handlers given the panel can recover what it
            // shows.
            panel.Tag = status;

            // set the default picturebox settings
            pic.Size = new Size(48, 48);
            pic.SizeMode = PictureBoxSizeMode.Zoom;
            pic.Dock = DockStyle.Top;
            pic.Cursor = Cursors.Hand;

            // create a link arg object to be used when calling the click event for the avatar image
            // these are useful to show the user browser or navigate to the the user's page
            LinkLabelLinkClickedEventArgs args = new LinkLabelLinkClickedEventArgs(new LinkLabel.Link());

            // use the proper details for the profile, depending on the form type
            if (type == FormView.DirectsSent) {
                // For sent direct messages the avatar, tooltip and link point at the recipient.
                // Every other view uses the status author.
                tip.SetToolTip(pic, HelperMethods.FormatUsername(status.Recipient.Name, status.Recipient.ScreenName));
                imageLoader(pic, status.Recipient.ProfileImage);
                args.Link.LinkData = new StatusLink(status.Recipient.ScreenName, LinkType.User);
            }
            else if (type == FormView.DirectsReceived) {
                tip.SetToolTip(pic, HelperMethods.FormatUsername(status.User.Name, status.User.ScreenName));
                imageLoader(pic, status.User.ProfileImage);
                args.Link.LinkData = new StatusLink(status.User.ScreenName, LinkType.User);
            }
            else {
                tip.SetToolTip(pic, HelperMethods.FormatUsername(status.User.Name, status.User.ScreenName));
                imageLoader(pic, status.User.ProfileImage);
                args.Link.LinkData = new StatusLink(status.User.ScreenName, LinkType.User);
            }
           
            // The avatar click goes through the same link handler as a clicked mention, using args
            // built once above.
            pic.Click += (s, a) => { linkHandler(s, args); };

            // add the profile image to the panel
            panel.Controls.Add(pic, 0, 0);
            panel.SetColumnSpan(pic, 3);

            // add the command buttons to panel
            if (type == FormView.DirectsSent || type == FormView.DirectsReceived) {
                // Each Add reassigns pic so that the next line wires the Click of the button just
                // added.
                panel.Controls.Add(pic = GetDirectImage(tip), 0, 1);
                pic.Click += (s, a) => { directHandler(panel, status); };
                panel.Controls.Add(pic = GetReplyImage(tip), 1, 1);
                pic.Click += (s, a) => { replyHandler(panel, status); };
            }
            else if (type == FormView.FriendsFollowing || type == FormView.FriendsFollowers) {
                panel.Controls.Add(pic = GetReplyImage(tip), 0, 1);
                pic.Click += (s, a) => { replyHandler(panel, status); };
                panel.Controls.Add(pic = GetDirectImage(tip), 1, 1);
                pic.Click += (s, a) => { directHandler(panel, status); };

                // The button shown depends on whether the user is already followed.
                if (status.User.Following) panel.Controls.Add(GetUnfollowImage(tip), 2, 1);
                else panel.Controls.Add(GetFollowImage(tip), 2, 1);
            }
            else {
                panel.Controls.Add(pic = GetReplyImage(tip), 0, 1);
                pic.Click += (s, a) => { replyHandler(panel, status); };
                panel.Controls.Add(pic = GetRetweetImage(tip), 1, 1);
                pic.Click += (s, a) => { retweetHandler(panel, status); };
                panel.Controls.Add(pic = GetDirectImage(tip), 2, 1);
                pic.Click += (s, a) => { directHandler(panel, status); };
            }

            // create the link label for the message
            lbl.Dock = DockStyle.Fill;
            
            // Friends views show the screen name and profile description, e.g. "bob: my bio",
            // instead of a post.
            if(type == FormView.FriendsFollowing || type == FormView.FriendsFollowers)
                // for friends, display the description
                lbl.Text = string.Format("{0}: {1}", status.User.ScreenName, status.User.Description);
            else 
                // if not friends, display the message
                lbl.Text = status.Text;

            lbl.Tag = status;
            // Clicked links carry the StatusLink that FormatLink stores as LinkData.
            lbl.LinkClicked += linkHandler;
            // This must run after Text is assigned, because FormatLink reads the text and replaces
            // every link on the label.
            HelperMethods.FormatLink(lbl);

            // add the message to the panel
            panel.Controls.Add(lbl, 3, 0);

            // add the metadata space
            lbl = new LinkLabel();
            lbl.Dock = DockStyle.Fill;
            lbl.TextAlign = ContentAlignment.BottomLeft;
            
            if(type == FormView.FriendsFollowing || type == FormView.FriendsFollowers) {
                lbl.Text = status.User.Url;
                // if the user has specified a url, link it
                if (lbl.Text != string.Empty) lbl.LinkClicked += (s, n) => {
                    Uri uri;
                    // Only absolute http or https addresses are opened. Relative text and other
                    // schemes are ignored on click.
                    if (Uri.TryCreate(lbl.Text, UriKind.Absolute, out uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
                        Process.Start(uri.AbsoluteUri);
                };
            }
            else {
                // make the datetime appear, but not be clickable
                lbl.Links.Clear();
                // The date is shown as plain text because the links were cleared before it was
                // set.
                lbl.Text = status.CreatedAt;
            }

            lbl.Tag = status;
            // One point smaller than the panel font so the metadata stands apart from the message.
            lbl.Font = _metaFont ?? (_metaFont = new Font(panel.Font.FontFamily, panel.Font.Size - 1));
            panel.Controls.Add(lbl, 3, 1);
            panel.ResumeLayout();

            return panel;
        }

        /// <summary>
        /// Creates a standard picturebox for the button images.
        /// </summary>
        /// <returns></returns>
        private static PictureBox GetPictureBox() { 
            // The 16 × 16 size matches the fixed 16 px button columns and the 16 px second row.
            return new PictureBox { 
                    Size = new Size(16, 16), 
                    SizeMode = PictureBoxSizeMode.Zoom, 
                    Dock = DockStyle.Fill, 
                    Cursor = Cursors.Hand
                 };
        }

        /// <summary>
        /// Gets the reply image.
        /// </summary>
        /// <returns></returns>
        private static PictureBox GetReplyImage(ToolTip tip) { 
            PictureBox pic = GetPictureBox();
            tip.SetToolTip(pic, Veldeno.twittoo.Properties.Resources.Tooltip_Reply);
            return pic;
        }

        /// <summary>
        /// Gets the follow image.
        /// </summary>
        /// <returns></returns>
        private static PictureBox GetFollowImage(ToolTip tip) {
            PictureBox pic = GetPictureBox();
            tip.SetToolTip(pic, Veldeno.twittoo.Properties.Resources.Tooltip_Follow);
            return pic;
        }

        /// <summary>
        /// Gets the unfollow image.
        /// </summary>
        /// <returns></returns>
        private static PictureBox GetUnfollowImage(ToolTip tip) {
            PictureBox pic = GetPictureBox();
            tip.SetToolTip(pic, Veldeno.twittoo.Properties.Resources.Tooltip_Unfollow);
            return pic;
        }

        /// <summary>
        /// Gets the retweet image.
        /// </summary>
        /// <returns></returns>
        private static PictureBox GetRetweetImage(ToolTip tip) {
            PictureBox pic = GetPictureBox();
            tip.SetToolTip(pic, Veldeno.twittoo.Properties.Resources.Tooltip_Retweet);
            return pic;
        }

        /// <summary>
        /// Gets the direct message image.
        /// </summary>
        /// <returns></returns>
        private static PictureBox GetDirectImage(ToolTip tip) {
            PictureBox pic = GetPictureBox();
            tip.SetToolTip(pic, Veldeno.twittoo.Properties.Resources.Tooltip_Direct);
            return pic;
        }
    }

    /// <summary>
    /// Utility methods.
    /// </summary>
    public static class HelperMethods {

        /// <summary>
        /// Filled on the first GetAppTitle call and reused afterwards.
        /// </summary>
        private static string _appTitle;

        /// <summary>
        /// Formats a label's hyperlinks to be Twitter-friendly.
        /// </summary>
        /// <param name="lbl">The label to format.</param>
        public static void FormatLink(LinkLabel lbl) {
            // Links are found in the label's current text, so Text must be set before calling. For
            // "@bob likes #news", links cover "@bob" with Text "bob" and "#news" with Text "news",
            // with the prefix character stripped.
            string text = lbl.Text;
            // Existing links are dropped first so that calling this again on the same label
            // rebuilds the links instead of adding duplicate ranges.
            lbl.Links.Clear();

            long id;
            // #hashtag
            foreach (Match m in Regex.Matches(text, @"#([A-Za-z0-9_]+)"))
                lbl.Links.Add((m.Index), m.Length, new StatusLink {LinkType = LinkType.Hashtag, Text = m.Value.Replace("#", "")});
            
            // @username
            foreach (Match m in Regex.Matches(text, @"@([A-Za-z0-9_]+)"))
                lbl.Links.Add((m.Index), m.Length, new StatusLink {LinkType = LinkType.User, Text = m.Value.Replace("@", "")});

            // status/id#
            foreach (Match m in Regex.Matches(text, @"status/(\d+)")) 
                if (Int64.TryParse(m.Groups[1].Value, out id)) lbl.Links.Add(m.Groups[1].Index, m.Groups[1].Length, new StatusLink {LinkType = LinkType.Status,Text = id.ToString()});
            
            // http://url.com
            foreach (Match m in Regex.Matches(text, @"http://([a-zA-Z0-9][a-zA-Z0-9_-]+)\.[a-zA-Z]{2,}[a-zA-Z0-9_\?\.#%&=/]+", RegexOptions.IgnoreCase)) {
                // Links may not overlap, so the address replaces any tag, mention or status id
                // found inside it, such as "#top" in "http://example.com/page#top".
                for (int i = lbl.Links.Count - 1; i >= 0; i--)
                    if (lbl.Links[i].Start < m.Index + m.Length && m.Index < lbl.Links[i].Start + lbl.Links[i].Length) lbl.Links.RemoveAt(i);
                lbl.Links.Add((m.Index), m.Length, new StatusLink(m.Value, LinkType.Link));
            }
            
        }

        /// <summary>
        /// Formats the username for a profile image tooltip.
        /// </summary>
        /// <param name="name">The user's name.</param>
        /// <param name="screenName">The user's screen name.</param>
        /// <returns>A formatted string.</returns>
        public static string FormatUsername(string name, string screenName) {
            // Tooltip_User takes the name as {0} and the screen name as {1}, e.g. "{0} ({1})" with
            // "Bob" and "bob" gives "Bob (bob)".
            return string.Format(Veldeno.twittoo.Properties.Resources.Tooltip_User, name, screenName);
        }

        /// <summary>
        /// Gets the app title.
        /// </summary>
        /// <returns></returns>
        public static string GetAppTitle() {
            if (_appTitle == null) {
                // Reads the first AssemblyTitleAttribute, so the assembly must declare one or
                // indexing the empty array throws.
                _appTitle = ((AssemblyTitleAttribute)Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), false)[0]).Title;
            }
            return _appTitle;
        }

        /// <summary>
        /// Gets the app version.
        /// </summary>
        /// <returns></returns>
        public static string GetAppVersion() {
            return Application.ProductVersion.Substring(0, 3);
        }
    }

    /// <summary>
    /// A helper for status links.
    /// </summary>
    class StatusLink {
        /// <summary>
        /// For tags and mentions this holds the text without the # or @; for web links it holds the
        /// whole matched address.
        /// </summary>
        public string Text;
        /// <summary>
        /// Stays Link unless a type is given.
        /// </summary>
        public LinkType LinkType = LinkType.Link;

        public StatusLink() {
            
        }

        public StatusLink(string txt, LinkType type) {
            this.Text = txt;
            this.LinkType = type;
        }
    }
}
