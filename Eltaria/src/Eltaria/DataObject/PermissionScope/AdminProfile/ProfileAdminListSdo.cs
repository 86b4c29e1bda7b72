/*
 * Adds a user count to the admin profile for list rows.
 */
namespace Eltaria.DataObject.PermissionScope.AdminProfile;

public class ProfileAdminListSdo : ProfileAdminSdo
{
    public ProfileAdminListSdo() : base()
    {
    }

    public int NbUsers { get; set; }
}
