/*
 * Upcoming communication item: base fields plus audience flags, cultures, audience type, optional
 * targeting type and an IsPreparing flag. It carries no delivery counts or delivery id.
 */
using System.Collections.Generic;
using Eltaria.DataObject.Newsletter;

namespace Eltaria.DataObject.Communication
{
    public class CommunicationUpcomingItemSdo : CommunicationItemSdo
    {
        public bool IsAllUser { get; set; }
        public bool IsPeriodic { get; set; }

        public bool IsCustomMailing { get; set; }

        public List<string> CultureList { get; set; }
        public NewsletterAudienceTypeSdo AudienceType { get; set; }
        public UserTargetingTypeSdo? TargetingType { get; set; }

        public bool IsPreparing { get; set; }
    }
}
