/*
 * A bookmark points either to a Post (0) or to a Url (1).
 */
namespace Eltaria.DataObject.Bookmark
{
    public enum BookmarkTypeSdo
    {
        Post = 0,
        Url = 1
    }   
}
