/*
 * Holds a tenant Guid with display name and type strings; TenantId defaults to Guid.Empty.
 */
using System;

namespace Eltaria.DataObject.MicrosoftTeams
{
    public class O365TenantInfos
    {
        public Guid TenantId { get; set; }
        public string DisplayName { get; set; }
        public string TenantType { get; set; }
    }
}
