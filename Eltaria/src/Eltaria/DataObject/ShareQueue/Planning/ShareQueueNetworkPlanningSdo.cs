/*
 * A network planning given as a list of slots plus a time zone string.
 */
using System.Collections.Generic;

namespace Eltaria.DataObject.ShareQueue.Planning
{
    public class ShareQueueNetworkPlanningSdo
    {
        public List<ShareQueuePlanningSlotSdo> Slots { get; set; }
        public string TimeZone { get; set; }
    }
}
