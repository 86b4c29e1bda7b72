using System;

namespace Eltaria.DataObject.User
{
    /// <summary>
    /// Display setting of one field of the members directory; GrpId names the group level it shows.
    /// </summary>
    public class UserDirectoryFieldSettingsSdo
    {
        public Guid? GrpId { get; set; }
    }
}
