/*
 * One share queue planning for a network account: id, network, account id and type, time zone, its
 * slots and a daily limit. ShareQueuePlanningDetailsSdo extends it.
 */
using Eltaria.DataObject.Social.SocialNetwork;
using Eltaria.DataObject.SocialNetwork;
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.ShareQueue
{
    public class ShareQueuePlanningSdo
    {
        public Guid Id { get; set; }
        public SocialNetworkNameSdo Network { get; set; }
        public string NetworkAccountId { get; set; }
        public UserAccountTypeSdo AccountType { get; set; }
        public string TimeZone { get; set; }
        public List<ShareQueuePlanningSlotSdo> ListSlots { get; set; }
        public int DailyLimit { get; set; }
    }
}
