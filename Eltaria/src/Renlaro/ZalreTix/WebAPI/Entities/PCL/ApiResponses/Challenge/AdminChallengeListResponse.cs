/*
 * Paged admin challenge list response: each challenge is wrapped with its entity actions, and
 * paging details for the current page sit alongside.
 */
using System.Collections.Generic;
using Eltaria.DataObject.Challenges;
using Eltaria.DataObject.Common;
using Eltaria.DataObject.PermissionScope;


namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Challenge
{
    public class AdminChallengeListResponse : ControllerResponsePcl
    {
        public IEnumerable<EntityActionsWrapper<AdminChallengeSdo>> PaginatedList { get; set; }
        public PagingItemSdo PagingInfos { get; set; }
    }
}
