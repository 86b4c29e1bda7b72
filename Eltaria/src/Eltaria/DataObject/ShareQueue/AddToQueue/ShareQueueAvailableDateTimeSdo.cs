/*
 * Holds the chosen sharing time and a CanceledPostSchedulingId, which is null when not set.
 */
using System;

namespace Eltaria.DataObject.ShareQueue.AddToQueue
{
    public class ShareQueueAvailableDateTimeSdo
    {
        public ShareQueueAvailableDateTimeSdo() { }

        public DateTime SharingTime { get; set; }
        public Guid? CanceledPostSchedulingId { get; set; }
    }
}
