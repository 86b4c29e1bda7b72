/*
 * Slot to add, given by its id, weekday and TimeSpan sharing time.
 */
using System;

namespace Eltaria.DataObject.ShareQueue.Planning
{
    public class ShareQueuePlanningSlotToAddSdo
    {
        public Guid SlotId { get; set; }
        public DayOfWeek DayOfWeek { get; set; }
        public TimeSpan SharingTime { get; set; }
    }
}
