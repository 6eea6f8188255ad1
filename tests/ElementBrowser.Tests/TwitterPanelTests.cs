/*
 * Drives the Twitter panel, hosted in a plain form, against a server that each test instance
 * starts on a free loopback port with three accounts. The constructor writes an accounts file,
 * starts the server and points the static TwitterClient.BaseAddress at it. It then shows the form
 * with a timer that closes and counts modal dialogs. Tests sign in through SignIn, which calls
 * LoginToTwitter and waits on the panel's private _thread loader, then inspect the panel's public
 * controls. Because BaseAddress is static, every TwitterClient a test creates, the panel's
 * included, talks to this instance's server.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Veldeno.Twitter.Client;
using Veldeno.twittoo;
using Xunit;

namespace ElementBrowser.Tests
{
    using MainForm = Veldeno.twittoo.MainForm;

    /// <summary>
    /// The Twitter panel in a form, as the sidebar hosts it, against its own stand-in server:
    /// alice follows bob; bob follows alice and carol; carol's password is under 8 characters.
    /// </summary>
    public class TwitterPanelTests : IDisposable
    {
        /// <summary>
        /// Reaches the panel's private _thread field and the protected Control.OnClick.
        /// </summary>
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        readonly Form _form = new Form();
        readonly MainForm _panel = new MainForm { Dock = DockStyle.Fill };
        /// <summary>
        /// Ticks on the UI thread, so it only runs while messages are pumped, as WaitForLoader does
        /// through Application.DoEvents.
        /// </summary>
        readonly System.Windows.Forms.Timer _closer = new System.Windows.Forms.Timer { Interval = 100 };
        /// <summary>
        /// Number of modal dialogs the closer has shut; tests expect 0 on success and 1 on a
        /// refused sign-in.
        /// </summary>
        int _dialogs;

        public TwitterPanelTests()
        {
            // Binding to port 0 lets the OS pick a free loopback port; the listener is stopped at
            // once so the server can bind that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // One account per line, fields split by '|': user, password, comma-separated followed
            // users, then profile fields.
            string accounts = Path.GetTempFileName();
            File.WriteAllLines(accounts, new[] {
                "alice|alicepass|bob|Alice|likes tea|http://example.com/alice",
                "bob|bobpassword|alice,carol|Bob|my bio|",
                "carol|short|alice|Carol||" });
            TwitterServer.Program.Start(accounts, port.ToString());
            // Deleted as soon as Start returns, so the accounts must already be loaded by then.
            File.Delete(accounts);
            TwitterClient.BaseAddress = "http://127.0.0.1:" + port + "/";

            // Closes any dialog the panel opens (its error message boxes) and counts it.
            _closer.Tick += (s, e) => {
                // ToList takes a snapshot first, because closing a form changes
                // Application.OpenForms while it is being enumerated.
                foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList()) { dialog.Close(); _dialogs++; }
            };
            _closer.Start();
            _form.Controls.Add(_panel);
            _form.Show();
        }

        /// <summary>
        /// Disposes the timer and the form, and with it the panel; the server is not stopped here.
        /// </summary>
        public void Dispose()
        {
            _closer.Dispose();
            _form.Dispose();
        }

        /// <summary>
        /// A refused sign-in starts no loader, so the wait that follows returns at once.
        /// </summary>
        void SignIn(string user, string password)
        {
            _panel.usernameTextBox.Text = user;
            _panel.passwordTextBox.Text = password;
            _panel.LoginToTwitter();
            WaitForLoader();
        }

        // waits for the loader the sign-in or the last tab switch started
        void WaitForLoader()
        {
            // Pumps messages every 10 ms so the loader's UI updates and the dialog closer can run.
            // It gives up after 500 rounds, about 5 seconds.
            var loader = (Thread)typeof(MainForm).GetField("_thread", Private).GetValue(_panel);
            for (int i = 0; loader != null && loader.IsAlive && i < 500; i++) { Application.DoEvents(); Thread.Sleep(10); }
        }

        static void Click(Control control)
        {
            // Calling the protected OnClick raises the Click handlers without needing mouse input
            // or focus.
            typeof(Control).GetMethod("OnClick", Private).Invoke(control, new object[] { EventArgs.Empty });
        }

        [Fact]
        public void SignInWithAGoodAccountUncoversTheTabs()
        {
            // The spaces around the name check that it is trimmed. A successful sign-in removes
            // loginPanel from the panel.
            SignIn(" alice ", "alicepass");

            Assert.DoesNotContain(_panel.loginPanel, _panel.Controls.Cast<Control>());
            Assert.Equal(0, _dialogs);
        }

        [Fact]
        public void PasswordUnder8CharactersIsRefusedBeforeAnyRequest()
        {
            // carol's password is right: had it reached the server, she would be signed in.
            SignIn("carol", "short");

            // The refusal leaves loginPanel in place and shows exactly one message box.
            Assert.Contains(_panel.loginPanel, _panel.Controls.Cast<Control>());
            Assert.Equal(1, _dialogs);
        }

        [Fact]
        public void TimelineFillsItsPageWithOneItemPerStatus()
        {
            // alice follows only bob, so carol's status must not appear, and the newest status
            // comes first.
            new TwitterClient("bob", "bobpassword").UpdateStatus("first");
            new TwitterClient("carol", "short").UpdateStatus("not followed");
            new TwitterClient("bob", "bobpassword").UpdateStatus("second");

            SignIn("alice", "alicepass");

            // Each child of the page carries its TwitterStatus in Tag.
            Assert.Equal(new[] { "second", "first" }, _panel.timelineTabPage.Controls.Cast<Control>().Select(c => ((TwitterStatus)c.Tag).Text));
        }

        [Fact]
        public void LeavingATabWhileItsItemsGoInFillsItAgainOnReturn()
        {
            new TwitterClient("bob", "bobpassword").UpdateStatus("first");
            new TwitterClient("bob", "bobpassword").UpdateStatus("second");
            // The first item in sends the user to the mentions tab, which stops the timeline's loader.
            ControlEventHandler leave = null;
            // The handler unsubscribes itself first, so only the first added item triggers the tab
            // switch.
            leave = (s, e) => { _panel.timelineTabPage.ControlAdded -= leave; _panel.tabsTabControl.SelectedTab = _panel.mentionsTabPage; };
            _panel.timelineTabPage.ControlAdded += leave;
            SignIn("alice", "alicepass");
            // The switch started the mentions loader; this waits for it before switching back.
            WaitForLoader();

            // Returning starts a fresh loader, which must refill the page with both statuses
            // rather than keep the partial list.
            _panel.tabsTabControl.SelectedTab = _panel.timelineTabPage;
            WaitForLoader();

            Assert.Equal(new[] { "second", "first" }, _panel.timelineTabPage.Controls.Cast<Control>().Select(c => ((TwitterStatus)c.Tag).Text));
        }

        [Fact]
        public void PostingAStatusSendsItAndClearsTheBox()
        {
            SignIn("alice", "alicepass");
            _panel.statusTextBox.Text = "tea time #tea";

            // updatePictureBox acts as the send button. bob follows alice, so bob's friend
            // timeline must then hold exactly this post.
            Click(_panel.updatePictureBox);

            Assert.Equal("", _panel.statusTextBox.Text);
            Assert.Equal("tea time #tea", new TwitterClient("bob", "bobpassword").GetFriendTimeline().Values.Single().Text);
        }

        [Fact]
        public void ReplyAndRetweetPasteTheirTextsIntoTheStatusBox()
        {
            new TwitterClient("bob", "bobpassword").UpdateStatus("hello");
            SignIn("alice", "alicepass");
            // Each item is a TableLayoutPanel whose row 1 holds reply at column 0 and retweet at
            // column 1.
            var item = (TableLayoutPanel)_panel.timelineTabPage.Controls[0];

            Click(item.GetControlFromPosition(0, 1));
            // Reply gives '@', the author's screen name and a space. Retweet gives 'RT @', the
            // screen name, a space and the status text.
            Assert.Equal("@bob ", _panel.statusTextBox.Text);
            _panel.statusTextBox.Clear();
            Click(item.GetControlFromPosition(1, 1));
            Assert.Equal("RT @bob hello", _panel.statusTextBox.Text);
        }

        [Fact]
        public void FormatLinkLinksMentionsTagsAndAddresses()
        {
            var label = new LinkLabel { Text = "@bob likes #news: http://example.com/bob/status/123" };

            HelperMethods.FormatLink(label);

            // Lists each link by start offset as 'start length type text', with type and text
            // taken from the StatusLink in LinkData.
            var links = label.Links.Cast<LinkLabel.Link>().OrderBy(l => l.Start)
                .Select(l => l.Start + " " + l.Length + " " + ((StatusLink)l.LinkData).LinkType + " " + ((StatusLink)l.LinkData).Text);
            // '@bob' starts at 0 and is 4 long. '@bob likes ' is 11 characters, so '#news' starts
            // at 11, is 5 long, and its text drops the '#'. After ': ' the address starts at 18
            // and runs 33 characters to the end.
            Assert.Equal(new[] { "0 4 User bob", "11 5 Hashtag news", "18 33 Link http://example.com/bob/status/123" }, links);

            // A tag inside an address is part of the address; a status path outside one links its id.
            label.Text = "#tea at http://example.com/page#top, see status/42";
            HelperMethods.FormatLink(label);
            links = label.Links.Cast<LinkLabel.Link>().OrderBy(l => l.Start)
                .Select(l => l.Start + " " + l.Length + " " + ((StatusLink)l.LinkData).LinkType + " " + ((StatusLink)l.LinkData).Text);
            // '#tea at ' is 8 characters, so the address starts at 8, and its 27 characters
            // include '#top'. For 'status/42' only the id is linked, at 48 with length 2.
            Assert.Equal(new[] { "0 4 Hashtag tea", "8 27 Link http://example.com/page#top", "48 2 Status 42" }, links);
        }

        [Fact]
        public void TemplateShowsTheRecipientOfSentDirectsAndTheDescriptionOfFriends()
        {
            var status = new TwitterStatus {
                User = new TwitterUser { Name = "Alice", ScreenName = "alice", Description = "likes tea", Url = "http://example.com/alice" },
                Recipient = new TwitterUser { Name = "Bob", ScreenName = "bob" },
                Text = "hi", CreatedAt = "Mon May 10 10:00:00 +0000 2010" };
            var tip = new ToolTip();
            // The callbacks do nothing, because only the template's layout and tooltip are
            // checked.
            ObjectCallback none = (a, b) => { };
            Func<FormView, TableLayoutPanel> template = view => HelperTemplates.GetTemplate(status, view, none, (s, e) => { }, none, none, none, tip);

            var sent = template(FormView.DirectsSent);
            // For sent directs, the avatar tooltip names the recipient as 'Name (screen name)'.
            // Column 3 holds the text in row 0 and the time in row 1.
            Assert.Equal("Bob (bob)", tip.GetToolTip(sent.GetControlFromPosition(0, 0)));
            Assert.Equal("hi", sent.GetControlFromPosition(3, 0).Text);
            Assert.Equal(status.CreatedAt, sent.GetControlFromPosition(3, 1).Text);

            var friend = template(FormView.FriendsFollowing);
            // For friend views, the tooltip names the user, column 3 row 0 reads 'screen name:
            // description' and row 1 holds the profile URL.
            Assert.Equal("Alice (alice)", tip.GetToolTip(friend.GetControlFromPosition(0, 0)));
            Assert.Equal("alice: likes tea", friend.GetControlFromPosition(3, 0).Text);
            Assert.Equal("http://example.com/alice", friend.GetControlFromPosition(3, 1).Text);
        }
    }
}
