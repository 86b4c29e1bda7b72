using System;
using System.ComponentModel.DataAnnotations;

namespace Eltaria.DataObject.WebAPI.ApiRequests.MediaLibrary
{
    /// <summary>
    /// Class MediaLibraryCreateFolderRequest.
    /// </summary>
    public class MediaLibraryCreateFolderRequest
    {
        /// <summary>
        /// Gets or sets the parent folder id.
        /// </summary>
        /// <value>The parent folder id.</value>
        [Required]
        public Guid ParentFolderId { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        [Required]
        [MinLength(1)]
        public string Name { get; set; }
    }
}
