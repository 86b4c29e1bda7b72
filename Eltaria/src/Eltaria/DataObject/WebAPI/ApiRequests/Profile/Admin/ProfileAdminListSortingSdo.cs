/*
 * One profile-list sort key: field, direction and Priority among several keys.
 */
namespace Eltaria.DataObject.WebAPI.ApiRequests.Profile.Admin
{
    public class ProfileAdminListSortingSdo
    {
        public ProfileAdminListFieldSdo Field { get; set; }

        public bool IsDescending { get; set; }
        public int Priority { get; set; }
    }

}
