using System.Collections.Generic;

namespace Eltaria.DataObject.WebAPI.ApiRequests.MediaLibrary.OneDrive
{
    /// <summary>
    /// One drive files to Media list
    /// </summary>
    public class CreateMediasFromOneDriveFileRequest
    {
        /// <summary>
        /// List to import.
        /// </summary>
        /// <value>
        /// One drive file List.
        /// </value>
        public List<OneDriveFileToMediaRequest> Files { get; set; }
    }
}
