/*
 * Controller response returning thumbnails as a list of MediaThumbnailSdo items, reusing the
 * Sharepoint folder thumbnail type for Google Drive.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.SharepointFolders;
using Eltaria.DataObject.SharepointFolders.Thumbnails;
using System.Collections.Generic;

namespace Eltaria.DataObject.WebAPI.ApiResponses.GoogleDrive
{
    public class GoogleDriveGetThumbnailsResponse : ControllerResponsePcl
    {
        public List<MediaThumbnailSdo> MediaThumbnails { get; set; }
    }
}
