/*
 * Pairs a tenant id and label with an optional, nullable Teams app id.
 */
using System;
namespace Eltaria.DataObject.Tenant{
    public class TenantConfigurationTenantSdo    
    {
        public Guid TenantId { get; set; }
        public String TenantLabel { get; set; }
        public Guid? MsTeamsAppId { get; set; }
    }
}
