/*
 * Names one campaign within one company as the target of an export request.
 */
using System;

namespace Eltaria.DataObject.StatsV2.Request
{
    public class ExportCampaignRequest
    {
        public Guid CompanyId { get; set; }
        public Guid CampaignId { get; set; }
    }
}
