/*
 * Organization role changes: admin granted or revoked, becomes internal or external.
 */
namespace Eltaria.DataObject.UserOrganization
{
    public enum UserOrganizationUpdateTypeSdo
    {
        AdminGranted=0,
        AdminRevoked=1,
        BecomesInternal=2,
        BecomesExternal=3
    }
}
