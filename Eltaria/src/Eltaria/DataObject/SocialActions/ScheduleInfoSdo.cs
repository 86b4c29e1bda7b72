/*
 * Describes one scheduled action: its date, optional comment, state, target network, endorsement
 * and post-as-own flags, and edited link. PostSocContentId is nullable, so its absence is null
 * rather than Guid.Empty.
 */
using System;
using Eltaria.DataObject.SocialNetwork;

namespace Eltaria.DataObject.SocialActions
{
    public class ScheduleInfoSdo
    {
        public ScheduleInfoSdo()
        {
        }

        public Guid Id { get; set; }
        public DateTime ScheduleDate { get; set; }
        public string Comment { get; set; }
        public ScheduledStateSdo State { get; set; }
        public SocialNetworkNameSdo ScheduledOn { get; set; }
        public bool IsEndorsementEnabled { get; set; }
        public bool IsPostAsYourOwn { get; set; }
        public string CreatedContentEditedLink { get; set; }
        public Guid? PostSocContentId { get; set; }
    }
}
