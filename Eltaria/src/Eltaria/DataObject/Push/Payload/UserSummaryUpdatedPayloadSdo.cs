/*
 * Reports a change to a user's summary. It holds the old and new rank, points and total points, an
 * optional group, a HasRemoved flag, and social action details through SacId, ActionType, SacDate
 * and IsSacCreator.
 */
using System;

namespace Eltaria.DataObject.Push.Payload
{
    public sealed class UserSummaryUpdatedPayloadSdo
    {
        public Guid UsrId { get; set; }
        public Guid CopId { get; set; }
        public Guid? GroupId { get; set; }
        public int NewRank { get; set; }
        public int OldRank { get; set; }
        public int Points { get; set; }
        public int TotalPoints { get; set; }
        public bool HasRemoved { get; set; }
        public Guid SacId { get; set; }
        public SocialActions.SocialActionTypeSdo ActionType { get; set; }
        public DateTime SacDate { get; set; }
        public bool IsSacCreator { get; set; }
    }
}
