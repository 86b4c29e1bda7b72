namespace Eltaria.DataObject.Media
{
    /// <summary>
    /// Image sizes of the items of a profile's tabs.
    /// </summary>
    public static class TabMediaSize
    {
        /// <summary>
        /// The picture of a shared post or a written content in the user feed.
        /// </summary>
        public const MediaSize FeedShare = MediaSize.Medium;
    }
}
