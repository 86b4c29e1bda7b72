/*
 * Continuation token for the next page, empty rather than null by default.
 */
namespace Eltaria.DataObject.WebAPI.ApiRequests.SharepointFolders
{
    public class SharepointFoldersGetRequest
    {
        public string ContinuationToken { get; set; } = string.Empty;
    }
}
