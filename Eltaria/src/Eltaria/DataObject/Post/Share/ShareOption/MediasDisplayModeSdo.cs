using System.ComponentModel;

namespace Eltaria.DataObject.Post.Share.ShareOption
{
    /// <summary>
    /// Enum the display modes when sharing multiple medias
    /// </summary>
    public enum MediasDisplayModeSdo
    {
        /// <summary>
        /// Image mode, share as a merge of medias, with an optional description at the bottom
        /// </summary>
        [Description("MediasDisplayModeSdo.IMAGE")]
        IMAGE = 0,

        /// <summary>
        /// Carousel mode, not available on Twitter and YouTube.
        /// Share as an album, each media with an optional description.
        /// </summary>
        [Description("MediasDisplayModeSdo.CAROUSEL")]
        CAROUSEL = 1,
        NoMedia = 2
    }
}
