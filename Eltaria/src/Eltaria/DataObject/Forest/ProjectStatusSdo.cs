/*
 * Two statuses; Active is 0, so an unset value reads Active.
 */
namespace Eltaria.DataObject.Forest
{
    public enum ProjectStatusSdo
    {
        Active,
        Inactive
    }
}
