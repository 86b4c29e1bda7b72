using System;
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;
using Eltaria.DataObject.Media;

namespace Eltaria.DataObject.WebAPI.ApiRequests.GoogleDrive
{
    /// <summary>
    /// GoogleDrive file to media request.
    /// </summary>
    public class GoogleDriveFileToMediaRequest
    {
        /// <summary>
        /// File size
        /// </summary>
        public int? ContentSize { get; set; }

        /// <summary>
        ///  Creation date and time of the file
        /// </summary>
        public DateTime? CreationDate { get; set; }

        /// <summary>
        ///Extension of the file
        /// </summary>
        public string Extension { get; set; }

        /// <summary>
        ///  Google Drive file unique ID
        /// </summary>
        public string ExternalId { get; set; }

        /// <summary>
        ///Name of the last modifier of the file
        /// </summary>
        public string LastModifierName { get; set; }

        /// <summary>
        ///Last changed modification date of the file
        /// </summary>
        public DateTime? ModifiedDate { get; set; }

        /// <summary>
        /// File name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        ///Name of the Cloud service provider
        /// </summary>
        /// <example>Google Drive</example>
        public string Provider { get; set; }

        /// <summary>
        /// Size of the file
        /// </summary>
        public int? Size { get; set; }

        /// <summary>
        /// URL of the thumbnail of the file
        /// </summary>
        public string ThumbnailUrl { get; set; }

        /// <summary>
        /// download URL of the file
        /// </summary>
        public string WebContentLink { get; set; }

        /// <summary>
        /// URL to redirect user to Cloud service provider interface
        /// </summary>
        public string WebViewLink { get; set; }

        /// <summary>
        /// Mime type of the file
        /// </summary>
        public string MimeType { get; set; }

        /// <summary>
        /// true if is a folder
        /// </summary>
        [JsonProperty("isFolder")]
        public bool IsFolder { get; set; }
        
        /// <summary>
        /// File type
        /// </summary>
        public MediaStyleSdo Type { get; set; }
    }
}
