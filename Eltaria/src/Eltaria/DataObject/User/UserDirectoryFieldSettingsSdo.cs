using System;
using Eltaria.DataObject.User.Profile;

namespace Eltaria.DataObject.User
{
    /// <summary>
    /// Display setting of one field of the members directory; GrpId names the group level it shows.
    /// </summary>
    public class UserDirectoryFieldSettingsSdo
    {
        public UserProfileFieldsSdo Field { get; set; }

        public Guid? GrpId { get; set; }
    }
}
