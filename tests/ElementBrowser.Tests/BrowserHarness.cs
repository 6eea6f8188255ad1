using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ElementBrowser.Properties;
using WebKit;

namespace ElementBrowser.Tests
{
    /// <summary>
    /// The browser's main window as Program.Main starts it, in the folder it runs from, on settings reset to their
    /// defaults; any dialog it opens is closed at once and its type recorded in Dialogs.
    /// </summary>
    internal sealed class Browser : IDisposable
    {
        const BindingFlags Members = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;
        public readonly MainForm Form;
        public readonly List<string> Dialogs = new List<string>();
        readonly System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 50 };

        public Browser(Action<Settings> settings = null)
        {
            Environment.CurrentDirectory = Path.GetDirectoryName(typeof(MainForm).Assembly.Location);
            Settings.Default.Reset();
            settings?.Invoke(Settings.Default);
            closer.Tick += (s, e) =>
            {
                foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    Dialogs.Add(dialog.GetType().Name);
                    dialog.Close();
                }
            };
            closer.Start();
            Form = new MainForm();
            Form.Show();
            Pump(300);
        }

        /// <summary>A control or value of the form by any of its names (field or alias).</summary>
        public T Get<T>(string name)
        {
            FieldInfo field = typeof(MainForm).GetField(name, Members);
            return (T)(field != null ? field.GetValue(Form) : typeof(MainForm).GetProperty(name, Members).GetValue(Form));
        }

        /// <summary>Runs one of the form's own methods or handlers.</summary>
        public object Call(string method, params object[] args)
        {
            return typeof(MainForm).GetMethod(method, Members).Invoke(Form, args);
        }

        /// <summary>Types an address and presses a key in the address bar, as a user does, and lets the page come in.</summary>
        public void Type(string text, Keys key = Keys.Enter)
        {
            Get<TextBox>("AddressBar").Text = text;
            Loads(() => Call("AddressBar_KeyDown", Get<TextBox>("AddressBar"), new KeyEventArgs(key)));
        }

        /// <summary>Runs act, then pumps until a tab has completed a page or begun a download (at most 5 s): pages load in the background.</summary>
        public void Loads(Action act)
        {
            bool done = false;
            var tabs = Enumerable.Range(1, 9).Select(i => Get<WebKitBrowser>("Tab" + i + "Browser")).ToList();
            WebBrowserDocumentCompletedEventHandler completed = (s, e) => done = true;
            EventHandler<FileDownloadBeginEventArgs> download = (s, e) => done = true;
            tabs.ForEach(tab => { tab.DocumentCompleted += completed; tab.DownloadBegin += download; });
            act();
            Pump(5000, () => done);
            tabs.ForEach(tab => { tab.DocumentCompleted -= completed; tab.DownloadBegin -= download; });
            Pump(100);
        }

        public static void Pump(int milliseconds, Func<bool> until = null)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            do
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            while (DateTime.Now < end && (until == null || !until()));
        }

        public void Dispose()
        {
            closer.Dispose();
            Form.Dispose();
            Pump(50);
        }
    }

    /// <summary>Serves the given pages over HTTP on 127.0.0.1, each path to its HTML.</summary>
    public sealed class PageServer : IDisposable
    {
        readonly HttpListener listener = new HttpListener();
        public readonly Dictionary<string, string> Pages = new Dictionary<string, string>();
        public readonly string Address;

        public PageServer()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Address = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            listener.Prefixes.Add(Address);
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch { return; }
                string page;
                byte[] body = Encoding.UTF8.GetBytes(Pages.TryGetValue(context.Request.Url.AbsolutePath, out page) ? page : "");
                context.Response.StatusCode = page != null ? 200 : 404;
                context.Response.ContentType = "text/html";
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
