using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Eltaria.DataObject.WebAPI.ApiRequests.MediaLibrary
{
    /// <summary>
    /// Class MediaRemoveFromFolder.
    /// </summary>
    public class MediaRemoveFromFolder
    {
        /// <summary>
        /// Gets or sets the folder id.
        /// </summary>
        /// <value>The folder id.</value>
        [Required]
        public Guid FolderId { get; set; }
        /// <summary>
        /// Gets or sets the media id list.
        /// </summary>
        /// <value>The media id list.</value>
        [Required]
        public List<Guid> MediaIdList { get; set; } = new List<Guid>();
    }
}
