namespace Eltaria.Mobile.Core.ViewModels.Share.Twitter
{
    /// <summary>
    /// Twitter's limits the share screens count with.
    /// </summary>
    public static class TwitterHelper
    {
        /// <summary>
        /// The longest text a tweet holds.
        /// </summary>
        public const int TWITTER_TEXT_MAX_LENGTH = 280;
    }
}
