using System;

namespace Eltaria.DataObject.WebAPI.ApiRequests.MediaLibrary
{
    /// <summary>
    /// Class MediaLibraryPostMediaEmbedRequest.
    /// </summary>
    public class MediaLibraryPostMediaEmbedRequest
    {
        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        /// <value>The title.</value>
        public string Title { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is shareable.
        /// </summary>
        /// <value><c>true</c> if this instance is shareable; otherwise, <c>false</c>.</value>
        public bool IsShareable { get; set; }

        /// <summary>
        /// Gets or sets the alternative text.
        /// </summary>
        /// <value>The alternative text.</value>
        public string AlternativeText { get; set; }

        /// <summary>
        /// Gets or sets the thumbnail source.
        /// </summary>
        /// <value>The thumbnail source.</value>
        public string ThumbnailSrc { get; set; }

        /// <summary>
        /// Folder that receives the embed. This is a non-nullable Guid, so an omitted value arrives
        /// as Guid.Empty, not null, unlike the nullable FolderId of the import requests.
        /// </summary>
        public Guid FolderId { get; set; }
    }
}
