/*
 * Batch of planning edits for one network account and time zone: slots to add, each with an id,
 * weekday and time, and slot ids to remove.
 */
using Eltaria.DataObject.SocialNetwork;
using System.Collections.Generic;

namespace Eltaria.DataObject.ShareQueue.Planning
{
    public class ShareQueuePlanningChangesSdo
    {
        public string NetworkAccountId { get; set; }
        public SocialNetworkNameSdo NetworkName { get; set; }
        public string TimeZone { get; set; }
        public List<ShareQueuePlanningSlotToAddSdo> SlotToAdd { get; set; }
        public List<ShareQueuePlanningSlotToRemoveSdo> SlotToRemove { get; set; }
    }
}
