/*
 * Describes one delivery of a newsletter: its id, its planned, send and optional delivery dates,
 * and its status, which StateStr exposes as the enum member name.
 */
using System;

namespace Eltaria.DataObject.Newsletter
{
    public class NewsletterDeliveryItemSdo
    {
        public Guid DeliveryId { get; set; }
        public DateTime? DeliveryDate { get; set; }
        public NewsletterDeliveryStatusSdo State { get; set; }
        public string StateStr => State.ToString();
        public DateTime PlannedDate { get; set; }
        public DateTime SendDate { get; set; }
    }
}
