/*
 * Summarizes one newsletter entry for a listing: its id, optional delivery id, updater, a context
 * date, title, delivery status with its name as StateStr, and periodicity.
 */
using System;
using Eltaria.DataObject.User;

namespace Eltaria.DataObject.Newsletter
{
    public class NewsletterItemSdo
    {
        public Guid NlId { get; set; }
        public Guid? DeliveryId { get; set; }
        public UserLightSdo Updater { get; set; }
        public DateTime ContextDate { get; set; }
        public string Title { get; set; }
        public NewsletterDeliveryStatusSdo State { get; set; }
        public string StateStr => State.ToString();
        public bool IsPeriodic { get; set; }
    }
}
