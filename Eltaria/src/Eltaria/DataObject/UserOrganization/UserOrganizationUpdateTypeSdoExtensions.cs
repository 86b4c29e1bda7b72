/*
 * Extension predicates that test whether a user-organization update type is exactly AdminGranted
 * or exactly AdminRevoked. Each one compares against a single enum member.
 */
namespace Eltaria.DataObject.UserOrganization
{
    public static class UserOrganizationUpdateTypeSdoExtensions
    {
        public static bool IsAdminGranted(this UserOrganizationUpdateTypeSdo uouts)
        {
            return uouts == UserOrganizationUpdateTypeSdo.AdminGranted;
        }

        public static bool IsAdminRevoked(this UserOrganizationUpdateTypeSdo uouts)
        {
            return uouts == UserOrganizationUpdateTypeSdo.AdminRevoked;
        }
    }
}
