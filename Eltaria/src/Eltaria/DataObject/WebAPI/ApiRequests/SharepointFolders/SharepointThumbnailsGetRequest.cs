/*
 * Defines two shapes: three required thumbnail strings in small, medium and large sizes, and a
 * request carrying a list of media thumbnails.
 */
using Eltaria.DataObject.SharepointFolders.Thumbnails;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Eltaria.DataObject.WebAPI.ApiRequests.SharepointFolders
{
    public class SharepointThumbnails
    {
        /// <summary>
        /// Required rejects empty strings by default, so a size left unset fails validation despite
        /// this initializer.
        /// </summary>
        [Required]
        public string Small { get; set; } = string.Empty;

        [Required]
        public string Medium { get; set; } = string.Empty;

        [Required]
        public string Large { get; set; } = string.Empty;
    }
    
    public class SharepointThumbnailsGetRequest
    {
        public List<MediaThumbnailSdo> List { get; set; }
    }
}
