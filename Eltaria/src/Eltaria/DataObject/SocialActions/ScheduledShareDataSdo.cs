/*
 * Minimal scheduling record for a share: id, time, target network and whether it goes into a
 * queue.
 */
using System;
using Eltaria.DataObject.SocialNetwork;

namespace Eltaria.DataObject.SocialActions
{
    public class ScheduledShareDataSdo
    {
        public Guid Id { get; set; }
        public DateTime ScheduledAt { get; set; }
        public SocialNetworkNameSdo TargetNetwork { get; set; }
        public bool IsAddToQueue { get; set; }
    }
}
