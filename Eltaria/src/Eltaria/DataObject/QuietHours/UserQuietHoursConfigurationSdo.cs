/*
 * Quiet-hours settings for one user within a company: the user-change permission, a timezone name,
 * the on switch, the daily window and days, and an optional do-not-disturb end time.
 */
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.QuietHours
{
    public class UserQuietHoursConfigurationSdo
    {
        public bool CanUserChangeValues { get; set; }
        public Guid CompanyId { get; set; }
        public Guid UserId { get; set; }
        public string Timezone { get; set; }
        public bool AreQuietHoursEnabled { get; set; }
        public TimeSpan QuietHoursStart { get; set; }
        public TimeSpan QuietHoursEnd { get; set; }
        public List<DayOfWeek> QuietDays { get; set; }
        public DateTime? DoNotDisturbUntil { get; set; }
    }

}
