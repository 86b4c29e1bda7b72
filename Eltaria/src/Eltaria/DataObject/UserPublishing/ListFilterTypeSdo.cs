/*
 * Filters for user publishing lists: Default 0 or Scheduled 1.
 */
namespace Eltaria.DataObject.UserPublishing
{
    public enum ListFilterTypeSdo
    {
        Default = 0,
        Scheduled = 1
    }
}
