/*
 * Comment sort keys; Unknown is 0, so an unset order reads Unknown.
 */
namespace Eltaria.DataObject.Comments
{
    public enum CommentOrderByTypeSdo
    {
        Unknown,
        CreatedAt,
        Sentiment
    }
}
