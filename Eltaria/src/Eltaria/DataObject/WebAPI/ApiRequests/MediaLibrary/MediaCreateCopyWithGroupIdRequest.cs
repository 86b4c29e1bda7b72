using System;
using System.ComponentModel.DataAnnotations;

namespace Eltaria.DataObject.WebAPI.ApiRequests.MediaLibrary
{
    /// <summary>
    /// Media create copy with group ID.
    /// </summary>
    public class MediaCreateCopyWithGroupIdRequest
    {
        /// <summary>
        /// Gets or sets the group identifier.
        /// </summary>
        /// <value>
        /// The group identifier.
        /// </value>
        [Required]
        public Guid GroupId { get; set; }
    }
}
