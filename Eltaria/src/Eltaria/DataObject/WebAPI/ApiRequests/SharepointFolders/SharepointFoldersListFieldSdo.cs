/*
 * Field selector shared by the SharePoint folder list filter and sorting types.
 */
namespace Eltaria.DataObject.WebAPI.ApiRequests.SharepointFolders
{
    public enum SharepointFoldersListFieldSdo
    {
        Name,
    }
}
