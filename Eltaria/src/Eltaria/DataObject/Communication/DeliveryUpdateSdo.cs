/*
 * Progress snapshot for one delivery: prepared, targeted and pushed counts, with the enqueue date,
 * keyed by CopId and DeliveryId.
 */
using System;

namespace Eltaria.DataObject.Communication
{
    public class DeliveryUpdateSdo
    {
        public Guid CopId { get; set; }
        public Guid DeliveryId { get; set; }
        public int PreparedCount { get; set; }
        public int TargetedCount { get; set; }
        public int PushedCount { get; set; }
        public DateTime EnqueueDate { get; set; }
    }
}
