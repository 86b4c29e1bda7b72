/*
 * Returns one page of social walls, each wrapped with its allowed actions, plus the paging
 * information.
 */
using System.Collections.Generic;
using Renlaro.ZalreTix.WebAPI.Entities.Contract.ApiResponses;
using Eltaria.DataObject.Common;
using Eltaria.DataObject.PermissionScope;
using Eltaria.DataObject.SocialWall;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.SocialWall
{
    public class SocialWallListResponsePcl : ControllerResponsePcl
    {
        /// <summary>
        /// Passes true as the base constructor's success argument for every new list response.
        /// </summary>
        public SocialWallListResponsePcl() : base(true)
        {
        }

        public IEnumerable<EntityActionsWrapper<SocialWallListItemSdo>> PaginatedList { get; set; }
        public PagingItemSdo PagingInfos { get; set; }

    }
}
