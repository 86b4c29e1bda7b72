/*
 * Identifies a SharePoint folder to add by its drive id and item id, both required.
 */
using System.ComponentModel.DataAnnotations;

namespace Eltaria.DataObject.WebAPI.ApiRequests.SharepointFolders
{
    public class SharepointFoldersAddRequest
    {
        [Required]
        public string DriveId { get; set; }

        [Required]
        public string ItemId { get; set; }
    }
}
