using System.Collections.Generic;
using Eltaria.DataObject.User;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;

namespace Eltaria.DataObject.WebAPI.ApiResponses.AdminMember
{
    /// <summary>
    /// The field settings of the members directory, for the admin.
    /// </summary>
    public class GetAdminMemberDirectoryFieldSettingsResponse : ControllerResponsePcl
    {
        public List<UserDirectoryFieldSettingsSdo> FieldSettings { get; set; }
    }
}
