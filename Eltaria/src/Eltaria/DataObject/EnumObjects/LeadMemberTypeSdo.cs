/*
 * Three relations; Different is 0 and the default.
 */
namespace Eltaria.DataObject.EnumObjects
{
    public enum LeadMemberTypeSdo
    {
        Different,
        SameOrg,
        SameNetwork
    }
}
