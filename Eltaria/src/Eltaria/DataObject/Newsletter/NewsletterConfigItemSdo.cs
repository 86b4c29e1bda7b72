/*
 * A summary row for one newsletter, held as a plain property bag: identity, state, last updater,
 * periodicity, update and send dates, and audience settings. LastSentDate, TargetingType,
 * DeliveryId and AudienceId are nullable, so consumers must handle their absence.
 */
using System;
using Eltaria.DataObject.User;
using System.Collections.Generic;

namespace Eltaria.DataObject.Newsletter
{
    public class NewsletterConfigItemSdo
    {
        public Guid Id { get; set; }

        public NewsletterStateSdo State { get; set; }

        public UserLightSdo Updater { get; set; }

        public bool IsPeriodic { get; set; }

        /// <summary>
        /// Something like NL Purposes and Reporting, for example. Matching with the Name property of NewsletterConfigSdo
        /// </summary>
        public string Name { get; set; }

        public DateTime LastUpdateDate { get; set; }

        public DateTime? LastSentDate { get; set; }

        public bool IsCustomMailing { get; set; }

        public NewsletterAudienceTypeSdo AudienceType { get; set; }
        public bool IsAllUser { get; set; }
        public UserTargetingTypeSdo? TargetingType { get; set; }
        /// <summary>
        /// CultureList has no initializer, so it stays null until assigned.
        /// </summary>
        public List<string> CultureList { get; set; }
        public Guid? DeliveryId { get; set; }
        public Guid? AudienceId { get; set; }
        public string AudienceName { get; set; }
    }
}
