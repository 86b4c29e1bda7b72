/*
 * Pin filters for post lists; All is 0 and the default.
 */
namespace Eltaria.DataObject.Post
{
    public enum PostPinFilterSdo
    {
        All, Pinned, NotPinned, Campaign, EltariaPinned
    }
}
