using System;
using System.ComponentModel.DataAnnotations;

namespace Eltaria.DataObject.WebAPI.ApiRequests.GoogleDrive
{
    /// <summary>
    /// Google Drive list filter.
    /// </summary>
    public class GoogleDriveListRequest
    {
        /// <summary>
        /// Page index
        /// </summary>
        [Range(1, 100)]
        public int Page { get; set; } = 1;

        /// <summary>
        /// Page item number
        /// </summary>
        [Range(1, 100)]
        public int Count { get; set; } = 20;
    }
}
