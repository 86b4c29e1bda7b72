/*
 * Filters a campaign list on one field, with the value held as JSON, a Guid, a single date, or a
 * start and end date.
 */
using System;

namespace Eltaria.DataObject.Campaign
{
    public class CampaignListFilterSdo
    {
        public CampaignListFieldSdo Field { get; set; }
        public string JsonValue { get; set; }
        public Guid GuidValue { get; set; }
        public DateTime DateTimeValue { get; set; }
        public DateTime DateTimeStartValue { get; set; }
        public DateTime DateTimeEndValue { get; set; }
    }
}
