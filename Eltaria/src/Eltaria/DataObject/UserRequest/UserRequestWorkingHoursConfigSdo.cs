namespace Eltaria.DataObject.UserRequest
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.Linq;
    using Eltaria.DataObject.Extensions;

    /// <summary>
    /// Working hours configuration class for process <see cref="EltariaProcessGuid.WorkHours"/>.
    /// </summary>
    /// <param name="BankHolidays">Bank Holidays.</param>
    /// <param name="WorkingHoursByDay">Working hours by day (Start - End).</param>
    public class UserRequestWorkingHoursConfigSdo
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UserRequestWorkingHoursConfigSdo"/> class.
        /// </summary>
        public UserRequestWorkingHoursConfigSdo()
        {
        }

        /// <summary>
        /// Gets or sets the bank holidays.
        /// </summary>
        /// <value>
        /// The bank holidays.
        /// </value>
        public List<DateTime> BankHolidays { get; set; }

        /// <summary>
        /// Gets or sets the working hours by day.
        /// </summary>
        /// <value>
        /// The working hours by day.
        /// </value>
        public List<UserRequestWorkingDayHoursSdo> WorkingHoursByDay { get; set; }

        /// <summary>
        /// Gets or sets the time zone of the working hours that will be used to calculate the bank holidays and working days.
        /// The time zone id should match the TZ identifier of <see cref="TimeZoneInfo.Id"/>, then the dates will be converted to
        /// the local time of the time zone to perform validations and calculations.
        /// See https://docs.microsoft.com/en-us/dotnet/api/system.timezoneinfo.id?redirectedfrom=MSDN#examples.
        /// </summary>
        public string TimeZone { get; set; }

        /// <summary>
        /// Validates if the provided date is within the working hours and not a bank holiday.
        /// </summary>
        /// <param name="date">Date to validate.</param>
        /// <returns>True if the date is worked.</returns>
        public bool IsWorked(DateTime date)
        {
            // Holidays match on month and day only, so every date in the list recurs yearly; the
            // year is ignored. A null list is treated as empty. The date is compared as passed,
            // with no conversion through TimeZone here.
            if (BankHolidays.Safe().ToList().Any(bh => bh.Month == date.Month && bh.Day == date.Day))
            {
                return false;
            }

            // Each interval is half-open: start inclusive, end exclusive. With 09:00-17:00, 09:00
            // counts as worked and 17:00 does not. A day with no entry yields null, which Safe
            // turns into an empty sequence, so the result is false.
            return GetWorkingHours(date.DayOfWeek).Safe()
                .Any(interval => interval.Item1 <= date.TimeOfDay && date.TimeOfDay < interval.Item2);
        }

        /// <summary>
        /// Gets the working hours.
        /// </summary>
        /// <param name="day">The day.</param>
        /// <returns>Return working hours list by day of the week.</returns>
        public List<Tuple<TimeSpan, TimeSpan>> GetWorkingHours(DayOfWeek day)
        {
            // When several entries share the same day, only the first in list order is used and
            // later ones are ignored.
            var workingHours =
                WorkingHoursByDay.Safe().ToList()
                    .FirstOrDefault(it => it.Day == day);
            // Returns null rather than an empty list when no entry exists for the day, so callers
            // must handle null.
            return workingHours?.WorkingHours.Safe().ToList();
        }
    }
}
