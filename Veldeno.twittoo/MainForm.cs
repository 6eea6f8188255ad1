/*
 * Hosts a tabbed client inside a UserControl. A login panel covers the tabs until the account is
 * verified. Then each tab selection is mapped to a FormView, and LoadData starts a background
 * thread that fetches that view's items through the TwitterClient, caches them in _data, and
 * rebuilds the chosen page's controls. The worker touches controls only through Invoke, and _lock
 * lets one loader run at a time, while each new selection aborts the previous thread. Refresh
 * drops the cached view so that the next load fetches it again, and clicked links write their
 * target address into the hidden ClikedURL label.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Veldeno.Twitter.Client;
using Veldeno.twittoo.Properties;
namespace Veldeno.twittoo
{
    public partial class MainForm : UserControl
    {
        /// <summary>
        /// Cached items per view. The capacity of 9 matches the nine views that LoadData hands to
        /// the loader. Both the loader and the UI thread (refresh) change it, without a common lock.
        /// </summary>
        readonly ConcurrentDictionary<FormView, Dictionary<Int64, TwitterStatus>> _data = new ConcurrentDictionary<FormView, Dictionary<Int64, TwitterStatus>>(2, 9);
        /// <summary>
        /// Created by each login attempt from the text boxes. Every fetch and status update goes
        /// through it, so it is null until a login has been tried.
        /// </summary>
        TwitterClient _client;
        /// <summary>
        /// The most recently started loader, which LoadData aborts and replaces on each call.
        /// </summary>
        Thread _thread;
        /// <summary>
        /// Written by SetCurrentView on the UI thread and read by the loader only after it holds
        /// _lock, so a loader uses the selection current at that moment, not the one at its start.
        /// </summary>
        readonly CurrentView _currentView = new CurrentView();
        /// <summary>
        /// Set when closing, so the abort handler and SetDefaultStatus stop touching controls.
        /// </summary>
        bool _closing;
        /// <summary>
        /// Serializes LoadStatuses, so a new loader waits here until an aborted one has left.
        /// </summary>
        readonly object _lock = new object();

        public MainForm()
        {
            InitializeComponent();
            // The login panel sits on top of the tabs until a successful login removes it from
            // Controls.
            loginPanel.BringToFront();
            Text = HelperMethods.GetAppTitle();
            // The width is capped at MinimumSize.Width, so the control cannot be widened, while
            // the height may grow to the system's largest window track height.
            MaximumSize = new Size(MinimumSize.Width, SystemInformation.MaxWindowTrackSize.Height);
        }

        /// <summary>
        /// MainForm_Shown event
        /// </summary>
        private void MainForm_Shown(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// TabControl SelectedIndexChanged event
        /// </summary>
        private void TabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The top tab control and the three nested ones all share this handler, so switching
            // an inner tab also reloads.
            SetCurrentView();
        }

        /// <summary>
        /// set display infomation for current view
        /// </summary>
        private void SetCurrentView()
        {
            // The top tab picks the view. For directs, retweets and friends, tab is reassigned to
            // the inner control's page, so Page is the page that receives the items. For example,
            // retweets with "by you" selected gives RetweetsByYou and retweetsByYouTabPage.
            TabPage tab = tabsTabControl.SelectedTab;
            if (tab == timelineTabPage) _currentView.View = FormView.Timeline;
            else if (tab == mentionsTabPage) _currentView.View = FormView.Mentions;
            else if (tab == directsTabPage)
            {
                tab = directsTabControl.SelectedTab;
                if (tab == directsReceivedTabPage) _currentView.View = FormView.DirectsReceived;
                else if (tab == directsSentTabPage) _currentView.View = FormView.DirectsSent;
            }
            else if (tab == retweetsTabPage)
            {
                tab = retweetsTabControl.SelectedTab;
                if (tab == retweetsToYouTabPage) _currentView.View = FormView.RetweetsToYou;
                else if (tab == retweetsByYouTabPage) _currentView.View = FormView.RetweetsByYou;
                else if (tab == retweetsOfYouTabPage) _currentView.View = FormView.RetweetsOfYou;
            }
            else if (tab == friendsTabPage)
            {
                tab = friendsTabControl.SelectedTab;
                if (tab == friendsFollowersTabPage) _currentView.View = FormView.FriendsFollowers;
                else if (tab == friendsFollowingTabPage) _currentView.View = FormView.FriendsFollowing;
            }
            else throw new NotImplementedException();

            _currentView.Page = tab;

            // Every selection change ends in a load, even when the view is already cached.
            LoadData();
        }

        /// <summary>
        /// load data
        /// </summary>
        private void LoadData()
        {
            // All nine views start a loader, and any other value only aborts the running one.
            switch (_currentView.View)
            {
                case FormView.Timeline:
                case FormView.Mentions:
                case FormView.DirectsReceived:
                case FormView.DirectsSent:
                case FormView.RetweetsToYou:
                case FormView.RetweetsByYou:
                case FormView.RetweetsOfYou:
                case FormView.FriendsFollowers:
                case FormView.FriendsFollowing:
                    // Aborting sends the old thread into its ThreadAbortException handler, which
                    // clears its page and forgets its cache entry.
                    if (_thread != null) _thread.Abort();
                    _thread = new Thread(LoadStatuses) { IsBackground = true };
                    // The argument object is never read by LoadStatuses.
                    _thread.Start(new object());
                    break;
                default:
                    if (_thread != null) _thread.Abort();
                    break;
            }
        }

        /// <summary>
        /// load statuses
        /// </summary>
        private void LoadStatuses(object arg)
        {
            lock (_lock)
            {
                TabPage tab = null;
                FormView view = default(FormView);
                Dictionary<Int64, TwitterStatus> dic = null;
                try
                {
                    // This runs on the worker thread, so UI updates are marshalled with Invoke.
                    if (InvokeRequired)
                        Invoke(new MethodInvoker(SetWaitStatus));
                    else
                        SetWaitStatus();

                    // Read under the lock, so two quick selections load only the later view once
                    // the first loader is aborted.
                    tab = _currentView.Page;
                    view = _currentView.View;

                    // A cached view returns here without rebuilding, and the page keeps the
                    // controls from its earlier load. The finally block still restores the ready
                    // status.
                    if (_data.ContainsKey(view))
                        return;

                    // Each view maps to one client call. The result is cached before the page is
                    // cleared, and a call that throws stores nothing, so the next selection tries
                    // again.
                    switch (view)
                    {
                        case FormView.Timeline:
                            dic = _client.GetFriendTimeline();
                            _data[view] = dic;
                            break;
                        case FormView.Mentions:
                            dic = _client.GetMentions();
                            _data[view] = dic;
                            break;
                        case FormView.RetweetsToYou:
                            dic = _client.GetRetweets(RetweetsType.ByOthers);
                            _data[view] = dic;
                            break;
                        case FormView.RetweetsByYou:
                            dic = _client.GetRetweets(RetweetsType.ByYou);
                            _data[view] = dic;
                            break;
                        case FormView.RetweetsOfYou:
                            dic = _client.GetRetweets(RetweetsType.OfYou);
                            _data[view] = dic;
                            break;
                        case FormView.DirectsReceived:
                            dic = _client.GetDirects(DirectType.Received);
                            _data[view] = dic;
                            break;
                        case FormView.DirectsSent:
                            dic = _client.GetDirects(DirectType.Sent);
                            _data[view] = dic;
                            break;
                        case FormView.FriendsFollowing:
                            dic = _client.GetFriends(FriendsType.Following);
                            _data[view] = dic;
                            break;
                        case FormView.FriendsFollowers:
                            dic = _client.GetFriends(FriendsType.Followers);
                            _data[view] = dic;
                            break;
                    }

                    // The page is cleared, then one template per status is added, each through its
                    // own Invoke.
                    if (InvokeRequired)
                        Invoke(new WaitCallback(ClearItems), tab);
                    else
                        ClearItems(tab);

                    foreach (TwitterStatus status in dic.Values)
                    {
                        // The template wires image loading, link clicks, reply, retweet and direct
                        // actions back to this form's handlers.
                        TableLayoutPanel template = HelperTemplates.GetTemplate(status, view,
                           LoadImageAsync,
                           StatusLink_LinkClicked,
                           ReplyHandler,
                           RetweetHandler,
                           DirectHandler,
                           tipToolTip);
                        if (InvokeRequired)
                            Invoke(new ObjectCallback(AddControl), tab, template);
                        else
                            AddControl(tab, template);
                    }
                }
                catch (System.Net.WebException e)
                {
                    // Network failures are shown with the exception message filled into the
                    // resource format.
                    if (InvokeRequired)
                        Invoke(new ObjectCallback(ErrHandler), Properties.Resources.Message_FailedArg, e.Message);
                    else
                        ErrHandler(Properties.Resources.Message_FailedArg, e.Message);
                }
                catch (ThreadAbortException)
                {
                    // While closing, the controls may already be gone, so nothing is touched.
                    if (_closing) return;
                    try
                    {
                        if (tab != null)
                        {
                            if (InvokeRequired)
                                Invoke(new WaitCallback(ClearItems), tab);
                            else
                                ClearItems(tab);
                            // The cleared page no longer shows the cached items, so they are
                            // dropped and coming back to the view fetches them again.
                            _data.TryRemove(view, out _);
                        }
                    }
                    catch (ObjectDisposedException)
                    {

                    }
                }
                finally
                {
                    // Restores the ready state on every exit path. ObjectDisposedException is
                    // swallowed because the control can be disposed between the IsDisposed check
                    // and the Invoke.
                    try
                    {
                        if (!IsDisposed)
                            if (InvokeRequired)
                                Invoke(new MethodInvoker(SetDefaultStatus));
                            else
                                SetDefaultStatus();
                    }
                    catch (ObjectDisposedException)
                    {

                    }
                }
            }
        }

        /// <summary>
        /// LinkLabel LinkClicked event
        /// all links in the status will invoke this event
        /// </summary>
        private void StatusLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            var link = (StatusLink)e.Link.LinkData;
            switch (link.LinkType)
            {
                case LinkType.User:
                    ClikedURL.Text = "http://twitter.com/" + link.Text;
                    break;
                case LinkType.Hashtag:
                    ClikedURL.Text = "http://twitter.com/search?q=" + link.Text;
                    break;
                case LinkType.Link:
                    ClikedURL.Text = link.Text;
                    break;
            }
        }

        /// <summary>
        /// Marquee style shows ongoing work without a known length.
        /// </summary>
        private void SetWaitStatus()
        {
            Cursor = Cursors.WaitCursor;
            statusToolStripStatusLabel.Text = Resources.Message_Working;
            progressToolStripProgressBar.Style = ProgressBarStyle.Marquee;
        }

        private void SetDefaultStatus()
        {
            // NullReferenceException is swallowed here, and the method does nothing once closing
            // has started.
            if (_closing) return;
            try
            {
                statusToolStripStatusLabel.Text = Resources.Message_Ready;
                progressToolStripProgressBar.Style = ProgressBarStyle.Blocks;
                Cursor = Cursors.Default;
            }
            catch (NullReferenceException)
            {
                // ignore exception
            }
        }

        /// <summary>
        /// PictureBox LoadAsync
        /// </summary>
        private void LoadImageAsync(object pictureBox, object url)
        {
            // Templates are built on the worker thread, so LoadAsync is marshalled to the UI
            // thread. url is the image address as a string.
            if (InvokeRequired)
                Invoke(new MethodInvoker(() => ((PictureBox)pictureBox).LoadAsync(url.ToString())));
            else
                ((PictureBox)pictureBox).LoadAsync(url.ToString());
        }

        /// <summary>
        /// Takes object so that it fits the WaitCallback delegate used with Invoke.
        /// </summary>
        private void ClearItems(object page)
        {
            ((TabPage)page).Controls.Clear();
        }

        /// <summary>
        /// Both arguments are objects so that it matches the ObjectCallback delegate used with
        /// Invoke.
        /// </summary>
        private void AddControl(object page, object control)
        {
            ((TabPage)page).Controls.Add((Control)control);
            // Lets the UI paint each added item while the loader keeps producing more.
            Application.DoEvents();
        }

        private void statusTextBox_TextChanged(object sender, EventArgs e)
        {

        }

        private void aboutToolStripButton_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// refresh event
        /// </summary>
        private void refreshToolStripButton_Click(object sender, EventArgs e)
        {
            // LoadStatuses skips cached views, so the entry is removed first, and SetCurrentView
            // then fetches it again.
            _data.TryRemove(_currentView.View, out _);
            SetCurrentView();
        }

 

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Set before the abort so that the aborted loader's handler sees it.
            _closing = true;
            if (_thread != null) _thread.Abort();
        }

        private void ReplyHandler(object panel, object status)
        {
            // Paste inserts at the caret, replacing any selection. For example, screen name "bob"
            // gives "@bob ".
            statusTextBox.Paste("@" + ((TwitterStatus)status).User.ScreenName + " ");
        }

        private void RetweetHandler(object panel, object retweeted)
        {
            var status = (TwitterStatus)retweeted;
            // The retweet is the "RT @name " prefix followed by the original text, pasted at the
            // caret.
            statusTextBox.Paste("RT @" + status.User.ScreenName + " " + status.Text);
        }

        private void DirectHandler(object panel, object status)
        {
        }

        /// <summary>
        /// Runs synchronously on the UI thread, and the text box is cleared only when UpdateStatus
        /// returns without throwing.
        /// </summary>
        private void updatePictureBox_Click(object sender, EventArgs e)
        {
            try
            {
                SetWaitStatus();
                _client.UpdateStatus(statusTextBox.Text);
                statusTextBox.Clear();
            }
            catch (System.Net.WebException ex)
            {
                ErrHandler(Resources.Message_FailedArg, ex.Message);
            }
            finally
            {
                SetDefaultStatus();
            }
        }

        private void shortenPictureBox_Click(object sender, EventArgs e)
        {

        }

        private void MainForm_Resize(object sender, EventArgs e)
        {
            // Keeps the login panel covering the whole client area while it is still in Controls.
            loginPanel.Location = new Point(0, 0);
            loginPanel.Size = ClientSize;
        }

        private void aboutLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {

        }

        private void loginButton_Click(object sender, EventArgs e)
        {
            // The trimmed username is written back, so the length check below sees it without
            // spaces.
            usernameTextBox.Text = usernameTextBox.Text.Trim();
            _client = new TwitterClient(usernameTextBox.Text, passwordTextBox.Text);

            try
            {
                Cursor = Cursors.WaitCursor;
                // The checks short-circuit, so VerifyAccount makes a network call only for a
                // non-empty username and a password of at least 8 characters. A 7-character
                // password is rejected with no request.
                if (usernameTextBox.TextLength == 0 ||
                    passwordTextBox.TextLength == 0 ||
                    passwordTextBox.TextLength < 8 ||
                    !_client.VerifyAccount())
                {
                    ErrHandler(Resources.Message_ValidationError, null);
                    return;
                }
            }
            catch (System.Net.WebException ex)
            {
                ErrHandler(Resources.Message_FailedArg, ex.Message);
                return;
            }
            finally
            {
                // The cursor is restored on the success, rejection and failure paths alike.
                Cursor = Cursors.Default;
            }

            // Removing the panel reveals the tabs, and SetCurrentView loads whichever tab is
            // selected.
            Controls.Remove(loginPanel);
            SetCurrentView();
        }

        private void ErrHandler(object format, object arg)
        {
            // The resource strings hold a literal backslash-n, which is turned into real line
            // breaks. {0} is filled with arg, and arg may be null.
            MessageBox.Show(this, string.Format(format.ToString().Replace(@"\n", Environment.NewLine), arg), HelperMethods.GetAppTitle(), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void MainForm_Load(object sender, EventArgs e)
        {

        }

        private void mentionsTabPage_Click(object sender, EventArgs e)
        {

        }

        private void buttonX1_Click(object sender, EventArgs e)
        {
            // Selecting the top tab raises SelectedIndexChanged, which loads that view. buttonX2
            // to buttonX5 do the same for their tabs.
            tabsTabControl.SelectedTab = timelineTabPage;
        }

        private void buttonX2_Click(object sender, EventArgs e)
        {
            tabsTabControl.SelectedTab = mentionsTabPage;
        }

        private void buttonX3_Click(object sender, EventArgs e)
        {
            tabsTabControl.SelectedTab = directsTabPage;
        }

        private void buttonX4_Click(object sender, EventArgs e)
        {
            tabsTabControl.SelectedTab = retweetsTabPage;
        }

        private void buttonX5_Click(object sender, EventArgs e)
        {
            tabsTabControl.SelectedTab = friendsTabPage;
        }

        private void buttonX6_Click(object sender, EventArgs e)
        {
            // Handles the Login button on the login panel with the same validate, remove panel and
            // load steps as loginButton_Click.
            usernameTextBox.Text = usernameTextBox.Text.Trim();
            _client = new TwitterClient(usernameTextBox.Text, passwordTextBox.Text);

            try
            {
                Cursor = Cursors.WaitCursor;
                if (usernameTextBox.TextLength == 0 ||
                    passwordTextBox.TextLength == 0 ||
                    passwordTextBox.TextLength < 8 ||
                    !_client.VerifyAccount())
                {
                    ErrHandler(Resources.Message_ValidationError, null);
                    return;
                }
            }
            catch (System.Net.WebException ex)
            {
                ErrHandler(Resources.Message_FailedArg, ex.Message);
                return;
            }
            finally
            {
                Cursor = Cursors.Default;
            }

            Controls.Remove(loginPanel);
            SetCurrentView();
        }
        public void LoginToTwitter()
        {
            // Public entry that runs the same login with whatever the text boxes hold, so callers
            // must fill them first.
            usernameTextBox.Text = usernameTextBox.Text.Trim();
            _client = new TwitterClient(usernameTextBox.Text, passwordTextBox.Text);

            try
            {
                Cursor = Cursors.WaitCursor;
                // As above, only a non-empty username with a password of 8 or more characters
                // reaches VerifyAccount.
                if (usernameTextBox.TextLength == 0 ||
                    passwordTextBox.TextLength == 0 ||
                    passwordTextBox.TextLength < 8 ||
                    !_client.VerifyAccount())
                {
                    ErrHandler(Resources.Message_ValidationError, null);
                    return;
                }
            }
            catch (System.Net.WebException ex)
            {
                ErrHandler(Resources.Message_FailedArg, ex.Message);
                return;
            }
            finally
            {
                Cursor = Cursors.Default;
            }

            // On success the panel is removed, and later calls find it already gone from Controls.
            Controls.Remove(loginPanel);
            SetCurrentView();
        }
    }
}
