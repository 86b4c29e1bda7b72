using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Eltaria.DataObject.WebAPI.ApiRequests.MediaLibrary
{
    /// <summary>
    /// Class MediaMoveFoldersRequest.
    /// </summary>
    public class MediaMoveFoldersRequest
    {
        /// <summary>
        /// Gets or sets the media id list.
        /// </summary>
        /// <value>The media id list.</value>
        [Required]
        public List<Guid> MediaIdList { get; set; }
        /// <summary>
        /// Gets or sets the source folder id.
        /// </summary>
        /// <value>The source folder id.</value>
        [Required]
        public Guid SourceFolderId { get; set; }
        /// <summary>
        /// Gets or sets the destination folder id.
        /// </summary>
        /// <value>The destination folder id.</value>
        [Required]
        public Guid DestinationFolderId { get; set; }
    }
}
