using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Eltaria.DataObject.WebAPI.ApiRequests.MediaLibrary
{
    /// <summary>
    /// import media matching up on 'external' provider requests
    /// </summary>
    public class ImportFromExternalProviderRequest
    {
        /// <summary>
        /// Gets or sets the requests.
        /// </summary>
        /// <value>
        /// The import requests.
        /// </value>
        [Required]
        public List<MediaImportToLibraryRequest> Requests { get; set; }
    }
}
