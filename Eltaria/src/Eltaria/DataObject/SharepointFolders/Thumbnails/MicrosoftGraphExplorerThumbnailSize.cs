namespace Eltaria.DataObject.SharepointFolders.Thumbnails
{
    /// <summary>
    /// Sizes given by microsoft graph exporer
    /// </summary>
    public enum MicrosoftGraphExplorerThumbnailSize
    {
        /// <summary>
        /// Small = 0, Medium = 1 and Large = 2.
        /// </summary>
        Small,
        Medium,
        Large
    }
}
