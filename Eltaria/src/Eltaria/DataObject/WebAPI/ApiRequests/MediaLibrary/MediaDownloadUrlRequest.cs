using System;
using System.ComponentModel.DataAnnotations;

namespace Eltaria.DataObject.WebAPI.ApiRequests.MediaLibrary
{
    /// <summary>
    /// Asks for the download URL of one media. Both Short and MediaId must be supplied.
    /// </summary>
    public class MediaDownloadUrlRequest
    {
        /// <summary>
        /// Gets or sets the short value.
        /// </summary>
        /// <value>The short value.</value>
        [Required]
        public string Short { get; set; }

        /// <summary>
        /// Gets or sets the media id.
        /// </summary>
        /// <value>The media id.</value>
        [Required]
        public Guid MediaId { get; set; }
    }
}
