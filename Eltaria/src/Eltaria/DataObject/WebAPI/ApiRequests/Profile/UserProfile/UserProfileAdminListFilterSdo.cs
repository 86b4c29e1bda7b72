/*
 * Filter entry pairing a field with a JSON text value; one constructor leaves both unset, one
 * takes the value as text and one takes a Guid.
 */
using System;

namespace Eltaria.DataObject.WebAPI.ApiRequests.Profile.UserProfile
{
    public class UserProfileAdminListFilterSdo
    {
        public UserProfileAdminListFieldSdo Field { get; set; }
        public string JsonValue { get; set; }

        public UserProfileAdminListFilterSdo()
        {

        }
        public UserProfileAdminListFilterSdo(UserProfileAdminListFieldSdo f, string v)
        {
            Field = f;
            JsonValue = v;
        }
        /// <summary>
        /// Stores the Guid in its default ToString form, 32 hex digits with hyphens.
        /// </summary>
        public UserProfileAdminListFilterSdo(UserProfileAdminListFieldSdo f, Guid v)
        {
            Field = f;
            JsonValue = v.ToString();
        }
    }
}
