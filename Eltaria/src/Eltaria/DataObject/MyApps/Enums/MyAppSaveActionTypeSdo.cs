/*
 * Actions a save request can perform; Draft is 0 and the default.
 */
namespace Eltaria.DataObject.MyApps.Enums
{
    public enum MyAppSaveActionTypeSdo
    {
        Draft,
        Publish,
        Delete
    }
}
