/*
 * Paged challenge list for a user; the list starts as an empty list rather than null, while the
 * paging details start as null.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Eltaria.DataObject.Challenges;
using Eltaria.DataObject.Common;
using Eltaria.DataObject.Tag;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Challenge
{
    public class UserChallengeListResponse : ControllerResponsePcl
    {
        public PagingItemSdo PagingInfos { get; set; }
        public IEnumerable<ChallengeSdo> PaginatedList { get; set; } = new List<ChallengeSdo>();
    }
}
