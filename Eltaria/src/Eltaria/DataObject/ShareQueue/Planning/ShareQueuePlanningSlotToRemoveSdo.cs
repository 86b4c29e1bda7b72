/*
 * Identifies one planning slot to remove by its id alone.
 */
using System;

namespace Eltaria.DataObject.ShareQueue.Planning
{
    public class ShareQueuePlanningSlotToRemoveSdo
    {
        public Guid SlotId { get; set; }
    }
}
