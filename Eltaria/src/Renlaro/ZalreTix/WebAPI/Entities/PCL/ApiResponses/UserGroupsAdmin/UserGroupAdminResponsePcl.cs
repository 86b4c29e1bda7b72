/*
 * Returns one user group for administration; Group starts as a new empty UserGroupSdo, which the
 * group constructor replaces while the other constructors keep it.
 */
using Renlaro.ZalreTix.WebAPI.Entities.Contract.ApiResponses;
using Eltaria.DataObject.UserGroup;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.UserGroupsAdmin
{
    public class UserGroupAdminResponsePcl : ControllerResponsePcl
    {
        #region properties

        public UserGroupSdo Group { get; set; } = new UserGroupSdo { };
        #endregion

        #region constructors

        public UserGroupAdminResponsePcl(bool s, string m) : base(s, m)
        {
        }

        /// <summary>
        /// Sets Success true; a null group argument makes Group null.
        /// </summary>
        public UserGroupAdminResponsePcl(UserGroupSdo group)
        {
            Success = true;
            Group = group;
        }

        public UserGroupAdminResponsePcl()
        {
        }

        #endregion
    }
}
