/*
 * Default weekly slot for a network, made of a day of the week and a TimeSpan sharing time, with
 * its own id.
 */
using Eltaria.DataObject.SocialNetwork;
using System;

namespace Eltaria.DataObject.ShareQueue.Planning
{
    public class ShareQueueDefaultPlanningSlotSdo
    {
        public Guid Id { get; set; }
        public SocialNetworkNameSdo Network { get; set; }
        public DayOfWeek DayOfWeek { get; set; }
        public TimeSpan SharingTime { get; set; }
    }
}
