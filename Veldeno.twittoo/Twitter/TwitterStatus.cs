namespace Veldeno.Twitter.Client {
    /// <summary>
    /// A status or direct message as the server gives it.
    /// </summary>
    public class TwitterStatus {
        /// <summary>
        /// The author; in friends lists, the friend.
        /// </summary>
        public TwitterUser User;
        /// <summary>
        /// Set on direct messages only.
        /// </summary>
        public TwitterUser Recipient;
        public string Text;
        public string CreatedAt;
    }

    public class TwitterUser {
        public string Name;
        public string ScreenName;
        public string ProfileImage;
        /// <summary>
        /// Whether the signed-in user follows this user.
        /// </summary>
        public bool Following;
        public string Description;
        public string Url;
    }
}
