using System;
using System.ComponentModel.DataAnnotations;

namespace Eltaria.DataObject.WebAPI.ApiRequests.MediaLibrary
{
    /// <summary>
    /// Class MediaLibraryFolderInfoRequest.
    /// </summary>
    public class MediaLibraryFolderInfoRequest
    {
        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        /// <value>The id.</value>
        [Required]
        public Guid Id { get; set; }
    }
}
