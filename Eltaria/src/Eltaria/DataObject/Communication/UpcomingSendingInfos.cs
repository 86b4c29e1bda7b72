/*
 * Timeline of one planned delivery: creation and planned dates are required, while enqueue, cancel
 * and preparation dates are nullable.
 */
using System;

namespace Eltaria.DataObject.Communication
{
    public class UpcomingSendingInfos
    {
        public Guid DeliveryId { get; set; }
        public DateTime PlannedDeliveryDate { get; set; }
        public DateTime? EnqueueDate { get; set; }
        public DateTime? CancelDate { get; set; }
        public DateTime CreationDate { get; set; }
        public DateTime? PreparationDate { get; set; }
    }
}
