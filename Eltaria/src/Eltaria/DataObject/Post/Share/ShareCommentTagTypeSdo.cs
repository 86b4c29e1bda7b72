/*
 * Tag kinds in a share comment; Hashtag is 0, ScreenName 1, Keyword 2.
 */
namespace Eltaria.DataObject.Post.Share
{
    public enum ShareCommentTagTypeSdo
    {
        Hashtag,
        ScreenName,
        Keyword
    }
}
