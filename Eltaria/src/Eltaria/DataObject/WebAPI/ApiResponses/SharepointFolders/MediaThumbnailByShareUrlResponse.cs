/*
 * Controller response returning SharePoint thumbnail URLs, using a type declared in the request
 * namespace.
 */
using Eltaria.DataObject.WebAPI.ApiRequests.SharepointFolders;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;

namespace Eltaria.DataObject.WebAPI.ApiResponses.SharepointFolders
{
    public class MediaThumbnailByShareUrlResponse : ControllerResponsePcl
    {
        public SharepointThumbnails ThumbnailsUrl { get; set; }
    }
}
