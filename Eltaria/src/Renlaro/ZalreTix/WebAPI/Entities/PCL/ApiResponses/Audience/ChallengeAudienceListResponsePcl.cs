/*
 * Paged response listing admin challenge objects for an audience, with paging details alongside;
 * both properties start as null.
 */
using System.Collections.Generic;
using Eltaria.DataObject.Challenges;
using Eltaria.DataObject.Common;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Audience
{
    public class ChallengeAudienceListResponsePcl : ControllerResponsePcl
    {
        public ChallengeAudienceListResponsePcl() { }
        public PagingItemSdo PagingInfos { get; set; }
        public IList<AdminChallengeSdo> PaginatedList { get; set; }
    }
}
