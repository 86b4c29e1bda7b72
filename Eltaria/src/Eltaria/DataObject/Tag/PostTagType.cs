/*
 * Visibility levels of a post tag, from Private 0 to Public 2.
 */
namespace Eltaria.DataObject.Tag
{
    public enum PostTagType
    {
        Private,
        Restricted,
        Public
    }
}
