/*
 * Admin detail of one proposition: its state, its project's id, name and state, creation and edit
 * dates, vote count, author, and the PotId and ResponderId references. Rank is nullable, so an
 * unranked proposition carries null.
 */
using System;
using Eltaria.DataObject.User;

namespace Eltaria.DataObject.SupportMyCause.Admin
{
    public class SmcAdminPropositionDetailSdo
    {
        public Guid Id { get; set; }
        public SmcPropositionStateSdo State { get; set; }
        public Guid ProjectId { get; set; }
        public SmcProjectStateSdo ProjectState { get; set; }
        public string ProjectName { get; set; }
        public DateTime CreateDate { get; set; }
        public DateTime LastEditDate { get; set; }
        public int VoteCount { get; set; }
        public int? Rank { get; set; }
        public UserListItemSdo User { get; set; }
        public Guid PotId { get; set; }
        public Guid ResponderId { get; set; }
    }
}
