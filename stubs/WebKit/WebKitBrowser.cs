// Stand-in for WebKit's WebKitBrowser control: not a renderer. It really loads file: and http: pages, takes their
// <title>, shows their text plainly, keeps back/forward history and raises the events the browser handles.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace WebKit
{
    public class FileDownloadBeginEventArgs : EventArgs { }

    public class NewWindowRequestEventArgs : EventArgs { }

    public class WebKitBrowser : Control
    {
        private readonly TextBox view = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill };
        private readonly Stack<Uri> back = new Stack<Uri>();
        private readonly Stack<Uri> forward = new Stack<Uri>();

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
            if (Load(uri) && before != null)
            {
                back.Push(before);
                forward.Clear();
            }
        }

        public void GoBack()
        {
            if (back.Count > 0)
            {
                forward.Push(Url);
                Load(back.Pop());
            }
        }

        public void GoForward()
        {
            if (forward.Count > 0)
            {
                back.Push(Url);
                Load(forward.Pop());
            }
        }

        public void Reload()
        {
            if (Url != null)
            {
                Load(Url);
            }
        }

        // The browser's "reload tab" items call Refresh. It hides Control.Refresh, which Mono calls itself (on every
        // modal dialog, as the window is disabled) and which must then only repaint.
        public new void Refresh()
        {
            Reload();
        }

        // Pages load inside Navigate, so there is never a load in progress to stop.
        public void Stop()
        {
        }

        // Shows the page at uri; false when it was a download, which leaves the page as it was.
        private bool Load(Uri uri)
        {
            string html = "";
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
                        if (response is HttpWebResponse && !type.StartsWith("text/") && !type.Contains("html") && !type.Contains("xml"))
                        {
                            DownloadBegin?.Invoke(this, new FileDownloadBeginEventArgs());
                            return false;
                        }
                        html = new StreamReader(response.GetResponseStream()).ReadToEnd();
                    }
                }
            }
            catch (Exception e)
            {
                uri = new Uri("file://loadfail.htm/");
                html = "<title>Page load failed</title>" + WebUtility.HtmlEncode(e.Message);
            }
            Url = uri;
            DocumentText = html;
            string text = WebUtility.HtmlDecode(Regex.Replace(html, "(?is)<(script|style|title)\\b.*?</\\1>|<[^>]*>", " "));
            view.Text = string.Join("\r\n", text.Split('\n').Select(line => line.Trim()).Where(line => line != ""));
            Navigated?.Invoke(this, new WebBrowserNavigatedEventArgs(uri));
            string title = WebUtility.HtmlDecode(Regex.Match(html, "(?is)<title[^>]*>(.*?)</title>").Groups[1].Value).Trim();
            if (title != DocumentTitle)
            {
                DocumentTitle = title;
                DocumentTitleChanged?.Invoke(this, EventArgs.Empty);
            }
            DocumentCompleted?.Invoke(this, new WebBrowserDocumentCompletedEventArgs(uri));
            if (Regex.IsMatch(html, "window\\.open\\s*\\("))
            {
                NewWindowRequest?.Invoke(this, new NewWindowRequestEventArgs());
            }
            return true;
        }
    }
}
