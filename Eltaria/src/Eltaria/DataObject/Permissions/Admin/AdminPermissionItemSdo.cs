/*
 * Holds one permission row for an admin listing: its id, name, whether admins have it, and its
 * current and maximum user counts.
 */
namespace Eltaria.DataObject.Permissions.Admin
{
    public class AdminPermissionItemSdo
    {
        public PermissionsSdo Id { get; set; }
        public string Name { get; set; }
        public bool IsGrantedToAdmins { get; set; }
        public int NbUsers { get; set; }
        public int MaxUsers { get; set; }
    }
}
