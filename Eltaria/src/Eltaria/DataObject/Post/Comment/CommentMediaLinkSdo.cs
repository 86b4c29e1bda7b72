/*
 * Same media description shape as the chat message link, here for a comment; DefaultImageUrl
 * starts as an empty string.
 */
using Eltaria.DataObject.Media;

namespace Eltaria.DataObject.Post.Comment;

public class CommentMediaLinkSdo
{
    public MediaTypeSdo Type { get; set; }
    public MediaStyleSdo Style { get; set; }
    public MediaTransformationTypeSdo TransformationType { get; set; }
    public MediaDisplayModeSdo MediaDisplayMode { get; set; }
    public string DefaultImageUrl { get; set; } = "";
}
