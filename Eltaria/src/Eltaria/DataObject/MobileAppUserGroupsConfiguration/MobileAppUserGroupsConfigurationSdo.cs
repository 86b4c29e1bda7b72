/*
 * Links a CompanyId, an AppId and a UserGroupsId under its own Id, with a CreationDate; every Guid
 * defaults to Guid.Empty.
 */
using System;

namespace Eltaria.DataObject.MobileAppUserGroupsConfiguration
{
    public class MobileAppUserGroupsConfigurationSdo
    {
        public Guid Id { get; set; }

        public Guid CompanyId { get; set; }

        public Guid AppId { get; set; }

        public Guid UserGroupsId { get; set; }

        public DateTime CreationDate { get; set; }
    }
}
