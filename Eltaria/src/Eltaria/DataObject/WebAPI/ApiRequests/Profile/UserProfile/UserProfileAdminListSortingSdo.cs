/*
 * One user-profile-list sort key: field, direction and Priority among several keys.
 */
namespace Eltaria.DataObject.WebAPI.ApiRequests.Profile.UserProfile
{
    public class UserProfileAdminListSortingSdo
    {
        public UserProfileAdminListFieldSdo Field { get; set; }

        public bool IsDescending { get; set; }
        public int Priority { get; set; }
    }

}
