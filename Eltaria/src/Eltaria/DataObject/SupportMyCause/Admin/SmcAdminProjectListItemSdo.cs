/*
 * Admin list row for one project, built through a single constructor that takes every value; the
 * properties stay settable afterwards, and SmcAdminDetailedProjectSdo extends this type.
 */
using Eltaria.DataObject.User;
using System;

namespace Eltaria.DataObject.SupportMyCause.Admin
{
    public class SmcAdminProjectListItemSdo
    {
        /// <summary>
        /// There is no parameterless constructor, so every instance, a derived one included, must
        /// supply all twelve values; none is checked, so a null title, creator or audience is
        /// stored as given.
        /// </summary>
        public SmcAdminProjectListItemSdo(Guid id, string title, SmcProjectStateSdo state, DateTime? submitDate, DateTime? endedDate, int validatedCount, int refusedCount, 
            UserListItemSdo creator, Guid potId, int propositionCount, int voteCount, SmcAudienceSdo audience)
        {
            Id = id;
            Title = title;
            State = state;
            SubmitDate = submitDate;
            EndedDate = endedDate;
            ValidatedCount = validatedCount;
            RefusedCount = refusedCount;
            Creator = creator;
            PotId = potId;
            PropositionCount = propositionCount;
            VoteCount = voteCount;
            Audience = audience;
        }

        public Guid Id { get; set; }

        public string Title { get; set; }

        public SmcProjectStateSdo State { get; set; }

        public DateTime? SubmitDate { get; set; }

        public DateTime? EndedDate { get; set; }

        public int ValidatedCount { get; set; }

        public int RefusedCount { get; set; }

        public int PropositionCount { get; set; }

        public int VoteCount { get; set; }

        public UserListItemSdo Creator { get; set; }

        public Guid PotId { get; set; }

        public SmcAudienceSdo Audience { get; set; }
    }
}
