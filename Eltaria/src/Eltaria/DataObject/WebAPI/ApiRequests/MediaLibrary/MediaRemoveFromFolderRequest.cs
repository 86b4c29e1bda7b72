using System.Collections.Generic;

namespace Eltaria.DataObject.WebAPI.ApiRequests.MediaLibrary
{
    /// <summary>
    /// Class MediaRemoveFromFolderRequest.
    /// </summary>
    public class MediaRemoveFromFolderRequest
    {
        /// <summary>
        /// Gets or sets the media remove from folder list.
        /// </summary>
        /// <value>The media remove from folder list.</value>
        public IEnumerable<MediaRemoveFromFolder> MediaRemoveFromFolderList { get; set; }
    }
}
