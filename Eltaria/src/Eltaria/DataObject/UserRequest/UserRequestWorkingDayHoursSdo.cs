using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.UserRequest
{
    /// <summary>
    /// Working hours configuration by day class for <see cref="UserRequestWorkingHoursConfigSdo"/>.
    /// </summary>
    /// <param name="Day">Day of week.</param>
    /// <param name="WorkingHours">Collection of working hours in Tuple(Start, End).</param>
    public class UserRequestWorkingDayHoursSdo
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UserRequestWorkingDayHoursSdo"/> class.
        /// </summary>
        public UserRequestWorkingDayHoursSdo()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UserRequestWorkingDayHoursSdo"/> class.
        /// </summary>
        /// <param name="day">The day.</param>
        /// <param name="workingHours">The working hours.</param>
        public UserRequestWorkingDayHoursSdo(DayOfWeek day, List<Tuple<TimeSpan, TimeSpan>> workingHours)
        {
            // The list reference is stored as given, so later changes to it by the caller show
            // through here.
            Day = day;
            // Each tuple is read as (start, end) with start inclusive and end exclusive. Nothing
            // here checks that start precedes end or that intervals do not overlap.
            WorkingHours = workingHours;
        }


        /// <summary>
        /// Gets or sets the day.
        /// </summary>
        /// <value>
        /// The day.
        /// </value>
        public DayOfWeek Day { get; set; }

        /// <summary>
        /// Gets or sets the working hours.
        /// </summary>
        /// <value>
        /// The working hours.
        /// </value>
        public List<Tuple<TimeSpan, TimeSpan>> WorkingHours { get; set; }
    }
}
