/*
 * Paging for SharePoint folders; page and count each accept 1 to 100, defaulting to 1 and 20.
 */
using System.ComponentModel.DataAnnotations;

namespace Eltaria.DataObject.WebAPI.ApiRequests.SharepointFolders
{
    public class SharepointFoldersListRequest
    {
        [Range(1, 100)]
        public int Page { get; set; } = 1;

        [Range(1, 100)]
        public int Count { get; set; } = 20;
    }
}
