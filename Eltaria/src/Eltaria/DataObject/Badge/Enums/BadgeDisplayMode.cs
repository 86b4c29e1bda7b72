/*
 * Two badge display modes, Simple at 0 and ProgressDetail at 1.
 */
namespace Eltaria.DataObject.Badge.Enums
{
    public enum BadgeDisplayMode
    {
        Simple,
        ProgressDetail
    }
}
