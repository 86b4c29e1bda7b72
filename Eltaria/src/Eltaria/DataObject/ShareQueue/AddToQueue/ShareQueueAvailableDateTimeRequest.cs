/*
 * Request for an available sharing time in a share queue: CopId, user and post ids, target network
 * and account, time zone, social action type, a daily-limit check flag and a flag for requests
 * coming from the wall.
 */
using Eltaria.DataObject.SocialActions;
using Eltaria.DataObject.SocialNetwork;
using System;

namespace Eltaria.DataObject.ShareQueue.AddToQueue
{
    public class ShareQueueAvailableDateTimeRequest
    {
        public Guid CopId { get; set; }
        public Guid UserId { get; set; }
        public SocialNetworkNameSdo NetworkNameTarget { get; set; }
        public string SocialAccountTarget { get; set; }
        public string TimeZone { get; set; }
        public bool DailyLimitationCheck { get; set; }
        public Guid PostId { get; set; }
        public SocialActionTypeSdo ActionType { get; set; }
        public bool IsFromWall { get; set; }
    }
}
