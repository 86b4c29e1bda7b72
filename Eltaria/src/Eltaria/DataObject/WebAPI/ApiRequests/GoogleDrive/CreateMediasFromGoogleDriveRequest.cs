using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Eltaria.DataObject.WebAPI.ApiRequests.GoogleDrive
{
    /// <summary>
    /// Google Drive files to Media list
    /// </summary>
    public class CreateMediasFromGoogleDriveRequest
    {
        /// <summary>
        /// Files to import.
        /// </summary>
        [Required]
        public List<GoogleDriveFileToMediaRequest> Files { get; set; }
    }
}
