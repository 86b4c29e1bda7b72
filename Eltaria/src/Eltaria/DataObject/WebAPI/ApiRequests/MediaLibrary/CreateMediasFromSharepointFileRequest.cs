using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Eltaria.DataObject.WebAPI.ApiRequests.MediaLibrary
{
    /// <summary>
    /// Create medias from sharepoint file request.
    /// </summary>
    public class CreateMediasFromSharepointFileRequest
    {
        /// <summary>
        /// Sharepoint Files to import
        /// </summary>
        /// <value>
        /// The import requests.
        /// </value>
        [Required]
        public List<SharepointFileToMediaRequest> SharepointFiles { get; set; }

        /// <summary>
        /// Sharepoint folder to import
        /// </summary>
        /// <value>
        /// File folder list.
        /// </value>
        public List<SharepointFolderToMediaRequest> SharepointFolders { get; set; }
    }
}
