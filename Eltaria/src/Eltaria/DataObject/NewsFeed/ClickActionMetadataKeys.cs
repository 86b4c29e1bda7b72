/*
 * Names of the metadata keys carried by a news feed click action.
 */
namespace Eltaria.DataObject.NewsFeed
{
    public enum ClickActionMetadataKeys
    {
        PostId,
        CommentId,
        KudosAttributionId,
        RedirectId
    }
}
