/*
 * One profile-list filter: a field and its value as JSON text.
 */
namespace Eltaria.DataObject.WebAPI.ApiRequests.Profile.Admin
{
    public class ProfileAdminListFilterSdo
    {
        public ProfileAdminListFieldSdo Field { get; set; }
        public string JsonValue { get; set; }
    }
}
