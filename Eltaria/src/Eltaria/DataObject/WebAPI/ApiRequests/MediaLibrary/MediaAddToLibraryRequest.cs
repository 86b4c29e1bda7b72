using System;
using Eltaria.DataObject.Media;

namespace Eltaria.DataObject.WebAPI.ApiRequests.MediaLibrary
{
    /// <summary>
    /// Class MediaAddToLibraryRequest.
    /// </summary>
    public class MediaAddToLibraryRequest
    {
        /// <summary>
        /// Gets or sets the media id.
        /// </summary>
        /// <value>The media id.</value>
        [System.ComponentModel.DataAnnotations.Required]
        public Guid MediaId { get; set; }

        /// <summary>
        /// Gets or sets the folder id.
        /// </summary>
        /// <value>The folder id.</value>
        public Guid? FolderId { get; set; }
        /// <summary>
        /// Gets or sets the source URL.
        /// </summary>
        /// <value>The source URL.</value>
        public Uri SourceUrl { get; set; }
        /// <summary>
        /// Gets or sets the provider.
        /// </summary>
        /// <value>The provider.</value>
        public MediaProviderSdo Provider { get; set; }

        /// <summary>
        /// Gets or sets the image width.
        /// </summary>
        /// <value>The image width.</value>
        public int? ImageWidth { get; set; }

        /// <summary>
        /// Gets or sets the image height.
        /// </summary>
        /// <value>The image height.</value>
        public int? ImageHeight { get; set; }

        /// <summary>
        /// Gets or sets the size of the image.
        /// </summary>
        /// <value>The size of the image.</value>
        public int? ImageSize { get; set; }

        /// <summary>
        /// Gets or sets the MIME type.
        /// </summary>
        /// <value>The MIME type.</value>
        public string MimeType { get; set; }
    }
}
