using Eltaria.DataObject.User;
using System.Collections.Generic;

namespace Eltaria.DataObject.WebAPI.ApiRequests.Users
{
    /// <summary>
    /// List user directory fields request PCL
    /// </summary>
    public class SaveMemberDirectoryFieldSettingsRequest 
    {

        /// <summary>
        /// There is no default, so FieldSettings is null when the body omits it.
        /// </summary>
        public List<UserDirectoryFieldSettingsSdo> FieldSettings { get; set; }
    }
}
