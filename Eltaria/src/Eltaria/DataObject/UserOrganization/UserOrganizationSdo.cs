/*
 * Holds a user's link to a CopId with role and default-organization flags. IsForAdminPlatform
 * starts false unless a caller sets it.
 */
using System;

namespace Eltaria.DataObject.UserOrganization
{
    public class UserOrganizationSdo
    {
        public UserOrganizationSdo()
        {
            
        }
        public Guid CopId { get; set; }
        public Guid UsrId { get; set; }
        public bool HasAdminRole { get; set; }
        public bool IsUserDefaultOrganization { get; set; }
        public bool IsForAdminPlatform { get; set; } = false;
    }
}
