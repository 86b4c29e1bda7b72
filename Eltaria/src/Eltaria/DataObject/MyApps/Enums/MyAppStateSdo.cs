/*
 * Lifecycle states of an app entry; Draft is 0 and the default.
 */
namespace Eltaria.DataObject.MyApps.Enums
{
    public enum MyAppStateSdo
    {
        Draft,
        Published,
        Removed
    }
}
