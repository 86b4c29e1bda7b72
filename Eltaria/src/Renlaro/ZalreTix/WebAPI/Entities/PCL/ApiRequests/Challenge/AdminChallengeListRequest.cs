/*
 * Paging plus optional filters for an admin challenge list: template type, a running date range,
 * state, audience and a search term.
 */
using System;
using Eltaria.DataObject.Challenges;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Challenge
{
    public class AdminChallengeListRequest
    {
        public int Page { get; set; } = 1;
        public int Count { get; set; } = 10;

        public ChallengeTemplateSdo Type { get; set; }
        /// <summary>
        /// Both range bounds are nullable, so either end may stay open.
        /// </summary>
        public DateTime? RunningBetweenStart { get; set; }
        public DateTime? RunningBetweenEnd { get; set; }
        public ChallengeStateSdo State { get; set; } = ChallengeStateSdo.None;
        public Guid? AudienceId { get; set; }

        public string Term { get; set; }
    }
}
