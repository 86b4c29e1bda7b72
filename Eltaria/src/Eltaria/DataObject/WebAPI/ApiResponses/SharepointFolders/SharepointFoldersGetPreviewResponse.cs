/*
 * Controller response carrying a preview URL, which defaults to an empty string rather than null.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;

namespace Eltaria.DataObject.WebAPI.ApiResponses.SharepointFolders
{
    public class SharepointFoldersGetPreviewResponse : ControllerResponsePcl
    {
        public string Url { get; set; } = string.Empty;
    }
}
