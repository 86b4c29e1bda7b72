/*
 * Request body binding a user-group id and an app id, both required, with an optional company id
 * and user id that may be left null.
 */
using Eltaria.DataObject.MobileAppUserGroups;
using System;
using System.ComponentModel.DataAnnotations;

namespace Eltaria.DataObject.WebAPI.ApiRequests.MobileAppUserGroups
{
    public class AddAdminMobileAppUserGroupConfigurationRequest
    {
        [Required]
        public Guid UserGroupsId { get; set; }
        [Required]
        public Guid AppId { get; set; }

        public Guid? CompanyId { get; set; }

        public Guid? UserId { get; set; }
    }
}
