/*
 * One media thumbnail: its id, a Graph thumbnail size and the thumbnail string.
 */
using System;

namespace Eltaria.DataObject.SharepointFolders.Thumbnails
{
    public class MediaThumbnailSdo
    {
        public Guid Id { get; set; }
        public MicrosoftGraphExplorerThumbnailSize Size { get; set; }
        public string Thumbnail { get; set; }
    }
}
