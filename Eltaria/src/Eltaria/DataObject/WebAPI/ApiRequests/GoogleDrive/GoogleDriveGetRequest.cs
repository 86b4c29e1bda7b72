using System.ComponentModel.DataAnnotations;

namespace Eltaria.DataObject.WebAPI.ApiRequests.GoogleDrive
{
    /// <summary>
    /// Google Drive get filter.
    /// </summary>
    public class GoogleDriveGetRequest
    {
        /// <summary>
        /// Google drive continuation token
        /// </summary>
        public string ContinuationToken { get; set; } = string.Empty;
    }
}
