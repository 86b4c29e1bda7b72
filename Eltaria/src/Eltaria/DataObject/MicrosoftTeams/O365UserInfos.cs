/*
 * Bundles a display name, a nullable user id, photo data and a tenant list; the constructor leaves
 * PhotoInfos and TenantInfos null.
 */
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.MicrosoftTeams
{
    public class O365UserInfos
    {
        public O365UserInfos()
        {
        }

        public string UserDisplayName { get; set; }

        public O365PhotoInfos PhotoInfos { get; set; }

        public Guid? UserId { get; set; }

        public List<O365TenantInfos> TenantInfos { get; set; }
    }
}
