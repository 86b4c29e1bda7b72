using System;
using System.Collections.Generic;
using Eltaria.DataObject.User;

namespace Eltaria.DataObject.Newsletter
{
    public class NewsletterStatsSdo
    {
        public Guid Id { get; set; }
        public UserLightSdo Updater { get; set; }
        public DateTime LastUpdate { get; set; }
        public DateTime? DeliveryDate { get; set; }
        public DateTime PlannedDate { get; set; }
        public DateTime? UpcomingDeliveryDate { get; set; }
        public string Title { get; set; }
        public NewsletterDeliveryStatusSdo State { get; set; }
        /// <summary>
        /// Serialized alongside State so clients get the enum member name.
        /// </summary>
        public string StateStr => State.ToString();
        public bool IsPerodic { get; set; }
        /// <summary>
        /// Pour les newsletters de plus d'une semaine, on va avoir plusieurs versions
        /// Chacune rattachée à une période d'une durée d'une semaine 
        /// </summary>
        public List<NewsletterDeliveryItemSdo> DeliveryList { get; set; }
        public bool IsNewsletterTerminated { get; set; }
        public object SendDate { get; set; }
    }
}
