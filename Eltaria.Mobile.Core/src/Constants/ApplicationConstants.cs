namespace Eltaria.Mobile.Core.Constants
{
    /// <summary>
    /// Fixed sizes the share screens count with.
    /// </summary>
    public static class ApplicationConstants
    {
        /// <summary>
        /// Length Twitter gives any link in a tweet once shortened.
        /// </summary>
        public const int TWITTER_GENERATED_CREDENTIAL_LINK_SIZE = 23;

        /// <summary>
        /// Shortest comment a share posted as the user's own may carry.
        /// </summary>
        public const int MIN_COMMENT_SIZE = 1;
    }
}
