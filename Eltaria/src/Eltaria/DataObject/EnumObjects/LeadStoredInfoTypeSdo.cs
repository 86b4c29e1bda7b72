/*
 * Four kinds; Undetermined is 0, so an unset value reads Undetermined.
 */
namespace Eltaria.DataObject.EnumObjects
{
    public enum LeadStoredInfoTypeSdo
    {
        Undetermined,
        Phone,
        Mail,
        Text
    }
}
