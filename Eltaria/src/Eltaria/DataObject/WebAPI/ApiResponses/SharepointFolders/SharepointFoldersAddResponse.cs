/*
 * Controller response returning a single SharePoint folder record after an add.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.SharepointFolders;

namespace Eltaria.DataObject.WebAPI.ApiResponses.SharepointFolders
{
    public class SharepointFoldersAddResponse : ControllerResponsePcl
    {
        public SharepointFolderSdo Folder { get; set; }
    }
}
