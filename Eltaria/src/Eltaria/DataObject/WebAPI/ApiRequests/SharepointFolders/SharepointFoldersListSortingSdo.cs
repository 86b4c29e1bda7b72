/*
 * Sort rule for one folder list field, with a direction and a Priority value.
 */
namespace Eltaria.DataObject.WebAPI.ApiRequests.SharepointFolders
{
    public class SharepointFoldersListSortingSdo
    {
        public SharepointFoldersListFieldSdo Field { get; set; }
        public bool IsDescending { get; set; }
        public int Priority { get; set; }
    }
}
