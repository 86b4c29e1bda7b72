using System.ComponentModel.DataAnnotations;
using Eltaria.DataObject.Media;

namespace Eltaria.DataObject.WebAPI.ApiRequests.MediaLibrary
{
    /// <summary>
    /// Class MediaCreateCopyRequest.
    /// </summary>
    public class MediaCreateCopyRequest
    {
        /// <summary>
        /// Gets or sets the style.
        /// </summary>
        /// <value>The style.</value>
        [Required]
        public MediaStyleSdo Style { get; set; }
    }
}
