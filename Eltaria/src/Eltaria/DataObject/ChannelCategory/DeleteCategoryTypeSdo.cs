/*
 * Three category deletion options; Unassign is 0 and so the default.
 */
namespace Eltaria.DataObject.ChannelCategory
{
    public enum DeleteCategoryTypeSdo
    {
        Unassign,
        Reassign,
        DisablePosts
    }
}
