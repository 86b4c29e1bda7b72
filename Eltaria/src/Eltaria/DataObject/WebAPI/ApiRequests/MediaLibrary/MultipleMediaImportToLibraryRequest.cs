using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Eltaria.DataObject.WebAPI.ApiRequests.MediaLibrary
{
    /// <summary>
    /// Request to import multiple medias to the library.
    /// </summary>
    public class MultipleMediaImportToLibraryRequest
    {
        /// <summary>
        /// Gets or sets the requests.
        /// </summary>
        /// <value>
        /// The import requests.
        /// </value>
        [Required]
        public List<MediaImportToLibraryRequest> Requests { get; set; }

        /// <summary>
        /// Gets or sets the foilder where to import the medias.
        /// </summary>
        /// <value>The folder id.</value>
        [System.ComponentModel.DataAnnotations.Required]
        public Guid? FolderId { get; set; }
    }
}
