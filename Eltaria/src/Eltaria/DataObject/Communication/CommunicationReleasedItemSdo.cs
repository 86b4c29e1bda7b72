/*
 * Released communication item: it adds delivery counts, a delivery id, periodic and custom-mailing
 * flags, cultures and an audience description to the base item.
 */
using System;
using System.Collections.Generic;
using Eltaria.DataObject.Newsletter;

namespace Eltaria.DataObject.Communication
{
    public class CommunicationReleasedItemSdo : CommunicationItemSdo
    {
        public int NbTargeted { get; set; }
        public int NbSend { get; set; }
        public int NbOpen { get; set; }
        public int NbClic { get; set; }
        public Guid DeliveryId { get; set; }
        public bool IsAllUser { get; set; }
        public bool IsPeriodic { get; set; }

        public bool IsCustomMailing { get; set; }

        public List<string> CultureList { get; set; }
        public NewsletterAudienceTypeSdo AudienceType { get; set; }
        /// <summary>
        /// TargetingType and AudienceId are nullable, so an item may carry neither a targeting kind
        /// nor an audience id.
        /// </summary>
        public UserTargetingTypeSdo? TargetingType { get; set; }
        public Guid? AudienceId { get; set; }
        public string AudienceName { get; set; }
    }
}
