/*
 * Carries tenant-wide settings: the tenant ids, the tenants paired with their optional Teams app
 * ids, the button colors, and two Teams notification switches.
 */
using System;
using System.Collections.Generic;
namespace Eltaria.DataObject.Tenant
{
    public class TenantConfigurationSdo
    {
        public List<Guid> TenantIds { get; set; }
        public List<TenantConfigurationTenantSdo> TenantsWithMsTeamsAppId { get; set; }
        public string  ButtonBackgroundColor { get; set; }
        public string ButtonTextColor { get; set; }
        public bool EnableMsTeamsNotifications { get; set; }
        public bool EnableMsTeamsNotificationsInFront { get; set; }
    }
}
