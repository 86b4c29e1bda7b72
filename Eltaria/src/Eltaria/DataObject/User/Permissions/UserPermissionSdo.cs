using System;
using System.Collections.Generic;
using System.Linq;
using Eltaria.DataObject.Permissions;

namespace Eltaria.DataObject.User.Permissions
{
    /// <summary>
    /// One permission for one user, with where it comes from.
    /// </summary>
    public class UserPermissionSdo
    {
        public Guid UsrId { get; set; }
        public PermissionsSdo Permission { get; set; }

        /// <summary>
        /// Indicates whether user has this permission.
        /// </summary>
        public bool IsActive { get; set; }

        /// <summary>
        /// Permissions held by admins or given through groups are read-only here.
        /// </summary>
        public bool IsGrantedToAdmins { get; set; }
        public List<UserPermissionGroupSdo> IsGrantedByGroups { get; set; }

        /// <summary>
        /// Indicates whether the found permission concerns the current user
        /// </summary>
        public bool IsMe { get; set; }

        /// <summary>
        /// Indicates whether permission is managed through groups
        /// </summary>
        public bool IsGroupPermission => IsGrantedByGroups?.Any() == true;
        /// <summary>
        /// Indicates whether permission is directly managed by Admin User, no matter the validation rules. Permissions conferred by groups, or permissions that will be shut down because of the ongoing action cannot be edited. 
        /// </summary>
        public bool IsEditableDirectly => 
            !IsGrantedToAdmins && !IsGroupPermission // cannot edited admins, groups 
            && (!IsMe || Permission != PermissionsSdo.channel_globalchanneladmin)// cannot editor my permissions to content admin
            ;

        public PermissionDisplayCategorySdo Category { get; set; }
    }
}
