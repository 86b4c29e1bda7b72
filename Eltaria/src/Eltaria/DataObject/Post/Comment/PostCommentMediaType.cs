/*
 * Media attached to a comment; None is 0 and the default.
 */
namespace Eltaria.DataObject.Post.Comment
{
    public enum PostCommentMediaType
    {
        None, Media, Gif, WebLink, Document, Audio
    }
}
