/*
 * Concrete list row for a user's admin profile, adding nothing to its base.
 */
namespace Eltaria.DataObject.PermissionScope.UserProfileAdmin
{
    public class UserProfileAdminListSdo : UserProfileAdminSdo
    {
        public UserProfileAdminListSdo() : base()
        {
        }
    }
}
