using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.Net;
using System.Text;
using System.Xml;

namespace Veldeno.Twitter.Client {
    public enum RetweetsType { ByOthers, ByYou, OfYou }

    public enum DirectType { Received, Sent }

    public enum FriendsType { Following, Followers }

    /// <summary>
    /// A client of a Twitter-style REST API: XML over HTTP with basic authentication. A failed
    /// request throws WebException.
    /// </summary>
    public class TwitterClient {
        /// <summary>
        /// The API's base address: appSettings key "TwitterServer" of the host's .config, else the real service.
        /// </summary>
        public static string BaseAddress = ConfigurationManager.AppSettings["TwitterServer"] ?? "http://api.twitter.com/1/";

        private readonly string _authorization;

        public TwitterClient(string user, string password) {
            _authorization = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(user + ":" + password));
        }

        /// <summary>
        /// True when the server takes the user and password, false when it refuses them (401).
        /// </summary>
        public bool VerifyAccount() {
            try {
                Request("account/verify_credentials.xml", null);
                return true;
            }
            catch (WebException e) {
                var response = e.Response as HttpWebResponse;
                if (response != null && response.StatusCode == HttpStatusCode.Unauthorized) return false;
                throw;
            }
        }

        public Dictionary<Int64, TwitterStatus> GetFriendTimeline() {
            return GetStatuses("statuses/friends_timeline.xml");
        }

        public Dictionary<Int64, TwitterStatus> GetMentions() {
            return GetStatuses("statuses/mentions.xml");
        }

        public Dictionary<Int64, TwitterStatus> GetRetweets(RetweetsType type) {
            return GetStatuses(type == RetweetsType.ByOthers ? "statuses/retweeted_to_me.xml"
                : type == RetweetsType.ByYou ? "statuses/retweeted_by_me.xml" : "statuses/retweets_of_me.xml");
        }

        public Dictionary<Int64, TwitterStatus> GetDirects(DirectType type) {
            return GetStatuses(type == DirectType.Received ? "direct_messages.xml" : "direct_messages/sent.xml");
        }

        /// <summary>
        /// One entry per user, keyed by the user's id; only User is filled.
        /// </summary>
        public Dictionary<Int64, TwitterStatus> GetFriends(FriendsType type) {
            return GetStatuses(type == FriendsType.Following ? "statuses/friends.xml" : "statuses/followers.xml");
        }

        /// <summary>
        /// Posts a status; "d name text" is a direct message to name.
        /// </summary>
        public void UpdateStatus(string text) {
            Request("statuses/update.xml", new NameValueCollection { { "status", text } });
        }

        /// <summary>
        /// Reads a &lt;statuses&gt; answer, newest first, keyed by id.
        /// </summary>
        private Dictionary<Int64, TwitterStatus> GetStatuses(string path) {
            var statuses = new Dictionary<Int64, TwitterStatus>();
            foreach (XmlElement e in Request(path, null).DocumentElement.SelectNodes("status"))
                statuses[Int64.Parse(e["id"].InnerText)] = new TwitterStatus {
                    Text = e["text"].InnerText,
                    CreatedAt = e["created_at"].InnerText,
                    User = ReadUser(e["user"]),
                    Recipient = ReadUser(e["recipient"])
                };
            return statuses;
        }

        private static TwitterUser ReadUser(XmlElement e) {
            if (e == null) return null;
            return new TwitterUser {
                Name = e["name"].InnerText,
                ScreenName = e["screen_name"].InnerText,
                ProfileImage = e["profile_image_url"].InnerText,
                Following = e["following"].InnerText == "true",
                Description = e["description"].InnerText,
                Url = e["url"].InnerText
            };
        }

        /// <summary>
        /// GETs path, or POSTs form when given, and returns the XML answer.
        /// </summary>
        private XmlDocument Request(string path, NameValueCollection form) {
            var document = new XmlDocument();
            using (var web = new WebClient { Encoding = Encoding.UTF8 }) {
                web.Headers[HttpRequestHeader.Authorization] = _authorization;
                document.LoadXml(form == null ? web.DownloadString(BaseAddress + path)
                    : Encoding.UTF8.GetString(web.UploadValues(BaseAddress + path, form)));
            }
            return document;
        }
    }
}
