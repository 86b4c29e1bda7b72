/*
 * Model property kinds to validate; Audience, value 0, is the only one.
 */
namespace Eltaria.DataObject.Permissions
{
    public enum ValidateModelPropertyType
    {
        Audience
    }
}
