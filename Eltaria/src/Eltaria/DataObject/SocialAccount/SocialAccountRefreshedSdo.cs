namespace Eltaria.DataObject.SocialAccount
{
    /// <summary>
    /// Account details read again from the network.
    /// </summary>
    public class SocialAccountRefreshedSdo
    {
        /// <summary>
        /// Account Key on social network
        /// </summary>
        public string Key { get; set; }
        /// <summary>
        /// Internal code
        /// </summary>
        public string AccountId { get; set; }
        /// <summary>
        /// Name in channel
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Description in channel
        /// </summary>
        public string Description { get; set; }
        /// <summary>
        /// Title in channel
        /// </summary>
        public string Title { get; set; }
        /// <summary>
        /// base64 image used for account representation
        /// </summary>
        public string Picture { get; set; }
        /// <summary>
        /// Main url
        /// </summary>
        public string Url { get; set; }
    }
}
