using System;
using Eltaria.DataObject.Media;
using Eltaria.DataObject.WebAPI.ApiRequests.SharepointFolders;

namespace Eltaria.DataObject.WebAPI.ApiRequests.MediaLibrary
{
    /// <summary>
    /// Sharepoint file to media request.
    /// </summary>
    public class SharepointFileToMediaRequest
    {
        /// <summary>
        /// Name of the file
        /// </summary>
        /// <value>
        /// File name.
        /// </value>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the URL of the file.
        /// </summary>
        /// <value>
        /// The URL.
        /// </value>
        public string Url { get; set; }
        /// <summary>
        /// The Id of the file's Drive
        /// </summary>
        /// <value>
        /// Drive id.
        /// </value>
        public string DriveId { get; set; }
        /// <summary>
        /// Gets or sets the file identifier
        /// </summary>
        /// <value>
        /// File item id.
        /// </value>
        public string ItemId { get; set; }
        /// <summary>
        /// Id of the file's direct parent item, even if it is not a folder
        /// </summary>
        /// <value>
        /// Parent File item id.
        /// </value>
        public string ParentItemId { get; set; }
        /// <summary>
        /// Name of the creator
        /// </summary>
        /// <value>
        /// Creator full name.
        /// </value>
        public string CreatorFullName { get; set; }
        /// <summary>
        /// Get or sets the creation date of the file
        /// </summary>
        /// <value>
        /// Creation date.
        /// </value>
        public DateTimeOffset? CreationDate { get; set; }

        /// <summary>
        /// Gets or sets the modification date of the file
        /// </summary>
        /// <value>
        /// Modified date.
        /// </value>
        public DateTime? ModifiedDate { get; set; }

        /// <summary>
        /// Gets or sets the type of the file
        /// </summary>
        /// <value>
        /// Media style.
        /// </value>
        public MediaStyleSdo Type { get; set; }

        /// <summary>
        /// Gets or sets the MIME type of the file
        /// </summary>
        /// <value>
        /// MIME type.
        /// </value>
        public string MimeType { get; set; }

        /// <summary>
        /// Gets or sets the size of the file
        /// </summary>
        /// <value>
        /// File size.
        /// </value>
        public long? Size { get; set; }

        /// <summary>
        /// Name of the lastest modifier
        /// </summary>
        /// <value>
        /// Last modifier name.
        /// </value>
        public string LastModifierName { get; set; }

        /// <summary>
        /// Provider of the file
        /// </summary>
        /// <value>
        /// Provider.
        /// </value>
        public string Provider { get; set; }

        /// <summary>
        /// Gets or sets the child count.
        /// </summary>
        /// <value>The child count.</value>
        public int? ChildCount { get; set; }

        /// <summary>
        /// Thumbnail set for the file, using the type from the SharepointFolders request namespace.
        /// It has no default, so it is null when the client sends none. This class holds no Guid
        /// for the media; the file is known by DriveId and ItemId. ParentItemId may point to a
        /// non-folder item.
        /// </summary>
        public SharepointThumbnails Thumbnails { get; set; }
    }
}
