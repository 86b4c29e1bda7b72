/*
 * A post suggestion to a target, with its suggester, dates, acceptance or refusal, and a validity
 * of NbDays days.
 */
using System;

namespace Eltaria.DataObject.Post.Suggest
{
    public class SuggestionEntrySdo
    {
        public Guid TargetCopId { get; set; }

        public string SuggestedByFullName { get; set; }

        public DateTime SuggestedAt { get; set; }

        public PostSuggestStateSdo SuggestionState { get; set; }

        public PostSocStateSdo? AcceptedPostState { get; set; }

        public DateTime? AcceptedAt { get; set; }

        public string AcceptedByFullName { get; set; }

        public DateTime? RefusedAt { get; set; }

        public string RefusedByFullName { get; set; }

        public int NbDays { get; set; }

        public bool IsExpired { get; set; }

        /// <summary>
        /// Only an expired state gets a date, SuggestedAt plus NbDays; for example, suggested at
        /// day 1 with NbDays 7 gives day 8.
        /// </summary>
        public DateTime? ExpiredAt => SuggestionState.IsExpired() ? (DateTime?)SuggestedAt.AddDays(NbDays) : null;

        /// <summary>
        /// Compares against UtcNow, so SuggestedAt is taken as UTC. Accepted and refused entries
        /// stay as they are, and the method returns itself for chaining.
        /// </summary>
        public SuggestionEntrySdo TreatExpired()
        {
            if (SuggestionState.IsExpired()
                || (SuggestionState.IsSuggested() && DateTime.UtcNow > SuggestedAt.AddDays(NbDays)))
            {
                IsExpired = true;
                SuggestionState = PostSuggestStateSdo.Expired;
            }

            return this;
        }
    }
}
