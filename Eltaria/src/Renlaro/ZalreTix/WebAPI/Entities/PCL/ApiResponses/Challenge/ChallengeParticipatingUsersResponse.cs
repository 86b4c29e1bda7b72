/*
 * Paged response listing users taking part in a challenge, with paging details for the current
 * page; both properties start as null.
 */
using System.Collections.Generic;
using Eltaria.DataObject.Challenges;
using Eltaria.DataObject.Common;
using Eltaria.DataObject.Post;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Challenge
{
    public class ChallengeParticipatingUsersResponse : ControllerResponsePcl
    {
        public List<ChallengeParticipatingUserSdo> PaginatedList { get; set; }
        public PagingItemSdo PagingInfos { get; set; }
    }
}
