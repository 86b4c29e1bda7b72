/*
 * Carries the required new name for a SharePoint folder patch.
 */
using System.ComponentModel.DataAnnotations;

namespace Eltaria.DataObject.WebAPI.ApiRequests.SharepointFolders
{
    public class SharepointFoldersPatchRequest
    {
        [Required]
        public string Name { get; set; }
    }
}
