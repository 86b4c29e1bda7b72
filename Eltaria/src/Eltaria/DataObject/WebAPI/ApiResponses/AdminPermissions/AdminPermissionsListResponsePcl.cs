/*
 * Response type that returns one page of admin permission items plus its paging details, built on
 * the shared controller response base.
 */
namespace Eltaria.DataObject.WebAPI.ApiResponses.AdminPermissions {
    using System.Collections.Generic;
    using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
    using Common;
    using Permissions.Admin;

    /// <summary>
    /// List of available permissions.
    /// </summary>
    public class AdminPermissionsListResponsePcl : ControllerResponsePcl {
        /// <summary>
        /// Both constructors only pass their arguments to the base. There is no parameterless
        /// constructor, and the paging and list properties stay null until set.
        /// </summary>
        public AdminPermissionsListResponsePcl(bool s) : base(s) { }
        public AdminPermissionsListResponsePcl(bool s, string m) : base(s, m) { }

        public PagingItemSdo PagingInfos { get; set; }

        /// <summary>
        /// Paginated list of permissions.
        /// </summary>
        public IList<AdminPermissionItemSdo> PaginatedList { get; set; }
    }
}
