/*
 * Requests scheduled posts for a date and a mode. By default it uses the current UTC time and
 * Month.
 */
using System;

namespace Eltaria.DataObject.PostScheduled
{
    public class ScheduledPostListInRangeRequest
    {
        public DateTime SelectedDate { get; set; } = DateTime.UtcNow;
        public PostSchedulingRequestModeSdo Mode { get; set; } = PostSchedulingRequestModeSdo.Month;
        public int TimeZoneOffsetInMinutes { get; set; }
        public int MaxItemsByDay { get; set; }

        public int GetTopAmount()
        {
            // A nonzero MaxItemsByDay overrides the mode's cap. For example, 0 with Month yields
            // 3, while 5 yields 5 whatever the mode is.
            if (MaxItemsByDay != 0)
            {
                return MaxItemsByDay;
            }
            return Mode.GetTopAmount();
        }
    }
}
