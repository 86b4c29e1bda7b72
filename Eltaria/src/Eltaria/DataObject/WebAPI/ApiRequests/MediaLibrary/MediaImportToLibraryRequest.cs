using System;
using System.ComponentModel.DataAnnotations;
using Eltaria.DataObject.Media;

namespace Eltaria.DataObject.WebAPI.ApiRequests.MediaLibrary
{
    /// <summary>
    /// Class MediaImportRequest.
    /// </summary>
    public class MediaImportToLibraryRequest
    {
        /// <summary>
        /// Gets or sets the image URI.
        /// </summary>
        /// <value>The image URI.</value>
        [Required]
        public Uri ImageUri { get; set; }

        /// <summary>
        /// Gets or sets FallbackUri
        /// </summary>
        /// <value>The fallback URI.</value>
        public Uri FallbackUri { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the source URL.
        /// </summary>
        /// <value>The source URL.</value>
        [Required]
        public Uri SourceUrl { get; set; }

        /// <summary>
        /// Gets or sets the provider.
        /// </summary>
        /// <value>The provider.</value>
        public MediaProviderSdo Provider { get; set; }

        /// <summary>
        /// Gets or sets the foilder where to import the media.
        /// </summary>
        /// <value>The folder id.</value>
        public Guid? FolderId { get; set; }

        /// <summary>
        /// Gets or sets the size of the image.
        /// </summary>
        /// <value>The size of the image.</value>
        public int? ImageSize { get; set; }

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
        /// Gets or sets the MIME type.
        /// </summary>
        /// <value>The MIME type.</value>
        public string MimeType { get; set; }

        /// <summary>
        /// Style of the media to create. It has no Required attribute, so an omitted value keeps
        /// its default. Each entry of MultipleMediaImportToLibraryRequest and
        /// ImportFromExternalProviderRequest is this class, so a change here affects both batch
        /// imports.
        /// </summary>
        public MediaStyleSdo MediaStyle { get; set; }
    }
}
