/*
 * Targets of a post link; Undefined is 0 and the default.
 */
namespace Eltaria.DataObject.Post
{
    public enum PostLinkTypeSdo
    {
        Undefined, External, Post, Channel
    }
}
