namespace Eltaria.DataObject.Post.Share.ShareOption
{
    /// <summary>
    /// Defines the type of a shareable media
    /// </summary>
    public enum ShareableMediaTypeSdo
    {
        /// <summary>
        /// The media is an image
        /// </summary>
        Image,

        /// <summary>
        /// The media is a video
        /// </summary>
        Video,

        /// <summary>
        /// The media is a document
        /// </summary>
        Document
    }
}
