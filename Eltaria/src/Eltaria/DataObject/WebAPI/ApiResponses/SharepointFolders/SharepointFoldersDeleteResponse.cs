/*
 * Adds no members and relies entirely on the controller response base.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;

namespace Eltaria.DataObject.WebAPI.ApiResponses.SharepointFolders
{
    public class SharepointFoldersDeleteResponse : ControllerResponsePcl
    {
    }
}
