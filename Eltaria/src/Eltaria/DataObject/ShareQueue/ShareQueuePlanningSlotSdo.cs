/*
 * One weekly slot of a planning: its id, the owning PlanningId, the weekday, a TimeSpan sharing
 * time and its own time zone string.
 */
using System;

namespace Eltaria.DataObject.ShareQueue
{
    public class ShareQueuePlanningSlotSdo
    {
        public ShareQueuePlanningSlotSdo() { }

        public Guid Id { get; set; }
        public Guid PlanningId { get; set; }
        public DayOfWeek DayOfWeek { get; set; }
        public TimeSpan SharingTime { get; set; }
        public string TimeZone { get; set; }
    }
}
