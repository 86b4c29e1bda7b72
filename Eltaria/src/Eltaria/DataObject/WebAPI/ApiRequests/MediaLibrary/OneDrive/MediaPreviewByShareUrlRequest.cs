using System.ComponentModel.DataAnnotations;

namespace Eltaria.DataObject.WebAPI.ApiRequests.MediaLibrary.OneDrive
{
    /// <summary>
    /// Media preview by share URL request.
    /// </summary>
    public class MediaPreviewByShareUrlRequest
    {
        /// <summary>
        /// Gets or sets the share URL.
        /// </summary>
        /// <value>
        /// The share URL.
        /// </value>
        [Required]
        public string ShareUrl { get; set; }
    }
}
