/*
 * Company-wide quiet-hours settings: an on switch, a daily start and end time of day, the days
 * they apply, and whether users may change the values.
 */
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.QuietHours
{
    public class CompanyQuietHoursConfigurationSdo
    {
        public Guid CompanyId { get; set; }
        public bool CanUserChangeValues { get; set; }
        public bool AreQuietHoursEnabled { get; set; }
        public TimeSpan QuietHoursStart { get; set; }
        public TimeSpan QuietHoursEnd { get; set; }
        public List<DayOfWeek> QuietDays { get; set; }
    }
}
