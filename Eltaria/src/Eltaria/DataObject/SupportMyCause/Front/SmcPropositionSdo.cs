/*
 * Front view of one proposition, with a derived IsWinner and vote flags that SetFields fills in
 * from the project state.
 */
using Eltaria.DataObject.User;
using System;

namespace Eltaria.DataObject.SupportMyCause.Front
{
    public class SmcPropositionSdo
    {
        public Guid PropositionId { get; set; }
        public string Title { get; set; }
        public string Description { get;  set; }
        public string ExternalVideoUrl { get;  set; }
        public string ImageMedShort { get; set; }
        public string Category { get; set; }
        public UserPicSdo User { get; set; }
        /// <summary>
        /// True exactly when State is won; after SetFields on a project that isn't ended it is
        /// false.
        /// </summary>
        public bool IsWinner => State == SmcPropositionStateSdo.won;
        public int Position { get; set; }
        public int? Rank { get; set; }

        public DateTime? SubmittedAt { get; set; }

        public DateTime CreatedAt { get; set; }
        public SmcPropositionStateSdo State { get; set; }

        public int NbVotes { get; set; }

        public bool CanVote { get; set; }

        public bool HasMyVote { get; set; }

        /// <summary>
        /// Voting needs both the project state's CanVote extension and an accepted proposition
        /// state.
        /// </summary>
        public void SetCanVote(SmcProjectStateSdo smcProjectState)
        {
            CanVote = smcProjectState.CanVote() && State.CanVote();
        }

        /// <summary>
        /// Before the project reaches ended, won is rewritten to accepted and Rank is cleared, and
        /// only then is CanVote computed from the rewritten state. Example: project in vote, State
        /// won, Rank 1 becomes accepted with Rank null, so CanVote rests on the project state
        /// alone.
        /// </summary>
        public void SetFields(SmcProjectStateSdo projectState, bool hasMyVotes)
        {
            if (projectState != SmcProjectStateSdo.ended && State == SmcPropositionStateSdo.won)
            {
                State = SmcPropositionStateSdo.accepted;
                if (Rank.HasValue)
                    Rank = null;
            }

            HasMyVote = hasMyVotes;
            SetCanVote(projectState);
        }
    }
}
