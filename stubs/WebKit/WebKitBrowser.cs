// Stand-in for WebKit's WebKitBrowser control: not a renderer. It really loads file: and http: pages in the background,
// takes their <title>, shows their text plainly, keeps back/forward history and raises the events the browser handles.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

namespace WebKit
{
    public class FileDownloadBeginEventArgs : EventArgs { }

    public class NewWindowRequestEventArgs : EventArgs
    {
        public NewWindowRequestEventArgs(string url)
        {
            Url = url;
        }

        public string Url { get; }
    }

    public class WebKitBrowser : Control
    {
        private readonly TextBox view = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill };
        private readonly Stack<Uri> back = new Stack<Uri>();
        private readonly Stack<Uri> forward = new Stack<Uri>();
        private object loading;

        // An address that is not fetched (about:, ui://) reads back as it was given, not in Uri's normal form.
        private sealed class GivenAddress : Uri
        {
            private readonly string given;

            public GivenAddress(string address) : base(address)
            {
                given = address;
            }

            public override string ToString()
            {
                return given;
            }
        }

        public event WebBrowserNavigatingEventHandler Navigating;
        public event WebBrowserNavigatedEventHandler Navigated;
        public event WebBrowserDocumentCompletedEventHandler DocumentCompleted;
        public event EventHandler DocumentTitleChanged;
        public event EventHandler<FileDownloadBeginEventArgs> DownloadBegin;
        public event EventHandler<NewWindowRequestEventArgs> NewWindowRequest;

        public WebKitBrowser()
        {
            Controls.Add(view);
        }

        public Uri Url { get; private set; }
        public string DocumentTitle { get; private set; } = "";
        public string DocumentText { get; private set; } = "";
        public string SelectedText => view.SelectedText;
        public string UserAgent { get; } = "Mozilla/5.0 (X11; Linux) AppleWebKit/533.0 (KHTML, like Gecko)";

        public void Navigate(string url)
        {
            Uri.TryCreate(url, UriKind.Absolute, out Uri uri);
            if (uri != null && uri.Scheme != "file" && uri.Scheme != "http" && uri.Scheme != "https")
            {
                uri = new GivenAddress(url);
            }
            var navigating = new WebBrowserNavigatingEventArgs(uri, "");
            Navigating?.Invoke(this, navigating);
            if (navigating.Cancel)
            {
                return;
            }
            Uri before = Url;
            Load(uri, () =>
            {
                if (before != null)
                {
                    back.Push(before);
                    forward.Clear();
                }
            });
        }

        public void GoBack()
        {
            if (back.Count > 0)
            {
                forward.Push(Url);
                Load(back.Pop(), null);
            }
        }

        public void GoForward()
        {
            if (forward.Count > 0)
            {
                back.Push(Url);
                Load(forward.Pop(), null);
            }
        }

        public void Reload()
        {
            if (Url != null)
            {
                Load(Url, null);
            }
        }

        // The browser's "reload tab" items call Refresh. It hides Control.Refresh, which Mono calls itself (on every
        // modal dialog, as the window is disabled) and which must then only repaint.
        public new void Refresh()
        {
            Reload();
        }

        // Cancels the load in progress: it shows nothing and raises no events.
        public void Stop()
        {
            loading = null;
        }

        // Fetches the page at uri off the UI thread, then shows it and raises the events on the thread that asked.
        // A load that a newer one or Stop replaced shows nothing; a download leaves the page as it was.
        private void Load(Uri uri, Action shown)
        {
            object load = loading = new object();
            SynchronizationContext ui = SynchronizationContext.Current ?? new SynchronizationContext();
            ThreadPool.QueueUserWorkItem(_ =>
            {
                Uri loaded = uri;
                string html = "";
                bool download = false;
                try
                {
                    if (uri.Scheme == "file" || uri.Scheme == "http" || uri.Scheme == "https")
                    {
                        WebRequest request = WebRequest.Create(uri);
                        if (request is HttpWebRequest http)
                        {
                            http.UserAgent = UserAgent;
                        }
                        using (WebResponse response = request.GetResponse())
                        {
                            string type = response.ContentType ?? "";
                            download = response is HttpWebResponse && !type.StartsWith("text/") && !type.Contains("html") && !type.Contains("xml");
                            html = download ? "" : new StreamReader(response.GetResponseStream()).ReadToEnd();
                        }
                    }
                }
                catch (Exception e)
                {
                    loaded = new Uri("file://loadfail.htm/");
                    html = "<title>Page load failed</title>" + WebUtility.HtmlEncode(e.Message);
                }
                ui.Post(__ =>
                {
                    if (loading != load || IsDisposed)
                    {
                        return;
                    }
                    loading = null;
                    if (download)
                    {
                        DownloadBegin?.Invoke(this, new FileDownloadBeginEventArgs());
                    }
                    else
                    {
                        Show(loaded, html);
                        shown?.Invoke();
                    }
                }, null);
            });
        }

        private void Show(Uri uri, string html)
        {
            Url = uri;
            DocumentText = html;
            string text = WebUtility.HtmlDecode(Regex.Replace(html, "(?is)<(script|style|title)\\b.*?</\\1>|<[^>]*>", " "));
            view.Text = string.Join("\r\n", text.Split('\n').Select(line => line.Trim()).Where(line => line != ""));
            Invalidate();
            Navigated?.Invoke(this, new WebBrowserNavigatedEventArgs(uri));
            string title = WebUtility.HtmlDecode(Regex.Match(html, "(?is)<title[^>]*>(.*?)</title>").Groups[1].Value).Trim();
            if (title != DocumentTitle)
            {
                DocumentTitle = title;
                DocumentTitleChanged?.Invoke(this, EventArgs.Empty);
            }
            DocumentCompleted?.Invoke(this, new WebBrowserDocumentCompletedEventArgs(uri));
            Match open = Regex.Match(html, "window\\.open\\s*\\(\\s*['\"]([^'\"]*)");
            if (open.Success)
            {
                NewWindowRequest?.Invoke(this, new NewWindowRequestEventArgs(new Uri(uri, open.Groups[1].Value).ToString()));
            }
        }

        // Under Mono the docked text box keeps the height it first had in a window made after the control: it is sized here.
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            view.Size = ClientSize;
        }

        // Under Mono a capture (DrawToBitmap) paints this control alone, not the text box over it: the page text is
        // painted here too, so a capture shows the page.
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TextRenderer.DrawText(e.Graphics, view.Text, view.Font, ClientRectangle, view.ForeColor, view.BackColor, TextFormatFlags.WordBreak);
        }
    }
}
