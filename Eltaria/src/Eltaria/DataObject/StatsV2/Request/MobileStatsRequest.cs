/*
 * Holds the inputs of a mobile app statistics query, such as company and app identity, device,
 * branding and activity flags, and a date range; MobileStatHistoryResp pairs a user count with an
 * activity date.
 */
using System;

namespace Eltaria.DataObject.StatsV2.Request
{
    public class MobileStatsRequest
    {
        public Guid CompanyId { get; set; }
        public Guid MobileAppId { get; set; }
        public string MobileAppName { get; set; }
        public string Device { get; set; }
        public bool IsBranded { get; set; }
        public bool IsActive { get; set; }
        public bool getOnlyBrandedCops { get; set; }
        public DateTime dateStart { get; set; }
        public DateTime dateEnd { get; set; }
    }

    public class MobileStatHistoryResp
    {
        public int userCount { get; set; }
        public DateTime activityDate { get; set; }
    }
}
