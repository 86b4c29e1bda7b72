/*
 * Filter on one folder list field, with its value carried as JSON text.
 */
namespace Eltaria.DataObject.WebAPI.ApiRequests.SharepointFolders
{
    public class SharepointFoldersListFilterSdo
    {
        public SharepointFoldersListFieldSdo Field { get; set; }
        public string JsonValue { get; set; }
    }
}
