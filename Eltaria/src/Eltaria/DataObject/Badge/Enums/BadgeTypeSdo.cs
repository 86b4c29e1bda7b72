/*
 * Badge kinds with explicit values 0 to 3; Manual is the default.
 */
namespace Eltaria.DataObject.Badge.Enums
{
    public enum BadgeTypeSdo
    {
        Manual = 0,
        Auto = 1,
        Rank = 2,
        MultipleAssignation = 3
    }
}
