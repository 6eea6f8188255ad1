// Stands in for the Twitter server, which can't be had: its REST API as Veldeno.Twitter.Client calls it, XML over HTTP
// with basic authentication, on 127.0.0.1 only. Accounts and who follows whom come from a file; statuses are kept in
// memory as clients post them ("d name text" is a direct message to name).
//   Start: mono TwitterServer.exe <accounts file> <port>
//   Accounts file, one account a line, fields split by '|':
//   screen name|password|screen names followed, comma-separated|name|description|url
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using System.Xml;

namespace TwitterServer
{
    public class Program
    {
        class Account { public int Id; public string ScreenName, Password, Name, Description, Url; public string[] Follows; }

        class Status { public long Id; public Account User, Recipient; public string Text, CreatedAt; }

        readonly Dictionary<string, Account> _accounts = new Dictionary<string, Account>(StringComparer.OrdinalIgnoreCase);
        readonly List<Status> _statuses = new List<Status>();
        string _address;

        public static void Main(string[] args)
        {
            Thread serving = Start(args[0], args[1]);
            Console.WriteLine("Twitter stand-in listening on http://127.0.0.1:" + args[1] + "/");
            serving.Join();
        }

        /// <summary>
        /// Listens, then serves on a background thread; each call has its own accounts and statuses.
        /// </summary>
        public static Thread Start(string accountsFile, string port)
        {
            var server = new Program { _address = "http://127.0.0.1:" + port + "/" };
            foreach (string[] f in File.ReadAllLines(accountsFile).Select(l => l.Split('|')))
                server._accounts[f[0]] = new Account { Id = server._accounts.Count + 1, ScreenName = f[0], Password = f[1],
                    Follows = f[2].Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries), Name = f[3], Description = f[4], Url = f[5] };
            var listener = new HttpListener();
            listener.Prefixes.Add(server._address);
            listener.Start();
            var serving = new Thread(() => { while (true) server.Handle(listener.GetContext()); }) { IsBackground = true };
            serving.Start();
            return serving;
        }

        void Handle(HttpListenerContext context)
        {
            HttpListenerResponse response = context.Response;
            try
            {
                Account me = SignedIn(context.Request.Headers["Authorization"]);
                if (me == null) response.StatusCode = 401;
                else Write(response, me, Answer(context.Request, me).ToList());
            }
            catch (KeyNotFoundException)
            {
                // an unknown address, or a direct message to an unknown name
                response.StatusCode = 404;
            }
            response.Close();
        }

        /// <summary>
        /// The account whose name and password the Basic authorization gives, else null.
        /// </summary>
        Account SignedIn(string authorization)
        {
            if (authorization == null || !authorization.StartsWith("Basic ")) return null;
            string[] pair = Encoding.UTF8.GetString(Convert.FromBase64String(authorization.Substring(6))).Split(new[] { ':' }, 2);
            Account account;
            return _accounts.TryGetValue(pair[0], out account) && account.Password == pair[1] ? account : null;
        }

        IEnumerable<Status> Answer(HttpListenerRequest request, Account me)
        {
            switch (request.Url.AbsolutePath)
            {
                // The signed-in account comes back here as one entry of a statuses list, while the
                // real service answers with a single user element.
                case "/account/verify_credentials.xml": return Users(new[] { me });
                case "/statuses/friends_timeline.xml": return Posts(s => s.User == me || me.Follows.Contains(s.User.ScreenName));
                case "/statuses/mentions.xml": return Posts(s => Regex.IsMatch(s.Text, "@" + me.ScreenName + @"\b", RegexOptions.IgnoreCase));
                case "/statuses/retweeted_to_me.xml": return Posts(s => me.Follows.Contains(s.User.ScreenName) && s.Text.StartsWith("RT @"));
                case "/statuses/retweeted_by_me.xml": return Posts(s => s.User == me && s.Text.StartsWith("RT @"));
                case "/statuses/retweets_of_me.xml":
                    return Posts(s => s.User != me && s.Text.StartsWith("RT @" + me.ScreenName + " ", StringComparison.OrdinalIgnoreCase));
                case "/direct_messages.xml": return Directs(s => s.Recipient == me);
                case "/direct_messages/sent.xml": return Directs(s => s.User == me);
                // Friends and followers come back here as status entries with empty text, while
                // the real service lists user elements instead.
                case "/statuses/friends.xml": return Users(me.Follows.Select(name => _accounts[name]));
                case "/statuses/followers.xml": return Users(_accounts.Values.Where(a => a.Follows.Contains(me.ScreenName)));
                case "/statuses/update.xml":
                    string text = HttpUtility.ParseQueryString(new StreamReader(request.InputStream).ReadToEnd())["status"];
                    var status = new Status { Id = _statuses.Count + 1, User = me, Text = text,
                        CreatedAt = DateTime.UtcNow.ToString("ddd MMM dd HH:mm:ss +0000 yyyy", CultureInfo.InvariantCulture) };
                    Match direct = Regex.Match(text, @"^d (\w+) (.*)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                    if (direct.Success)
                    {
                        status.Recipient = _accounts[direct.Groups[1].Value];
                        status.Text = direct.Groups[2].Value;
                    }
                    _statuses.Add(status);
                    // The new status comes back here inside a statuses list, while the real
                    // service answers with a single status element.
                    return new[] { status };
                default: throw new KeyNotFoundException();
            }
        }

        /// <summary>
        /// Statuses (not direct messages) that match, newest first.
        /// </summary>
        IEnumerable<Status> Posts(Func<Status, bool> match)
        {
            // Every match comes back at once here, while the real timelines return a page of 20
            // statuses unless another count is asked for.
            return Enumerable.Reverse(_statuses).Where(s => s.Recipient == null && match(s));
        }

        IEnumerable<Status> Directs(Func<Status, bool> match)
        {
            return Enumerable.Reverse(_statuses).Where(s => s.Recipient != null && match(s));
        }

        /// <summary>
        /// Users are written as statuses with the user's id and no text.
        /// </summary>
        static IEnumerable<Status> Users(IEnumerable<Account> accounts)
        {
            return accounts.Select(a => new Status { Id = a.Id, User = a, Text = "", CreatedAt = "" });
        }

        void Write(HttpListenerResponse response, Account me, List<Status> statuses)
        {
            response.ContentType = "text/xml; charset=utf-8";
            using (XmlWriter xml = XmlWriter.Create(response.OutputStream, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
            {
                xml.WriteStartElement("statuses");
                foreach (Status s in statuses)
                {
                    xml.WriteStartElement("status");
                    xml.WriteElementString("id", s.Id.ToString());
                    xml.WriteElementString("created_at", s.CreatedAt);
                    xml.WriteElementString("text", s.Text);
                    WriteUser(xml, "user", s.User, me);
                    if (s.Recipient != null) WriteUser(xml, "recipient", s.Recipient, me);
                    xml.WriteEndElement();
                }
                xml.WriteEndElement();
            }
        }

        void WriteUser(XmlWriter xml, string element, Account a, Account me)
        {
            xml.WriteStartElement(element);
            xml.WriteElementString("id", a.Id.ToString());
            xml.WriteElementString("name", a.Name);
            xml.WriteElementString("screen_name", a.ScreenName);
            // not served (asked without authorization, refused): the panel's avatars stay blank
            xml.WriteElementString("profile_image_url", _address + "profile_images/" + a.ScreenName + ".png");
            xml.WriteElementString("description", a.Description);
            xml.WriteElementString("url", a.Url);
            xml.WriteElementString("following", me.Follows.Contains(a.ScreenName) ? "true" : "false");
            xml.WriteEndElement();
        }
    }
}
