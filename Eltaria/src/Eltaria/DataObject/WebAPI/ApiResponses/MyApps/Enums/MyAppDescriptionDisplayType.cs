/*
 * Three values, numbered by position; Full is 0, so it is the default.
 */
namespace Eltaria.DataObject.WebAPI.ApiResponses.MyApps.Enums
{
    public enum MyAppDescriptionDisplayType
    {
        Full,
        Compact,
        Card
    }
}
