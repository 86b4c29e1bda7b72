/*
 * Controller response returning a list of media thumbnails, null until a caller assigns it.
 */
using System.Collections.Generic;

using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.SharepointFolders.Thumbnails;

namespace Eltaria.DataObject.WebAPI.ApiResponses.SharepointFolders
{
    public class SharepointFoldersGetThumbnailsResponse : ControllerResponsePcl
    {
        public List<MediaThumbnailSdo> MediaThumbnails { get; set; }
    }
}
