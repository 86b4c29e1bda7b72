/*
 * Carries the creator and Yammer post details used for a campaign start push.
 */
using System;

namespace Eltaria.DataObject.Campaign
{
    public class CampaignBeginingPushInfosSdo
    {
        public Guid CreatorId { get; set; }

        public string CreatorUserName { get; set; }

        public string YammerContent { get; set; }

        public long? YammerGroupId { get; set; }
    }
}
