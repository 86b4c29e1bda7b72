/*
 * Controller response returning one page of SharePoint folders as a sequence, with paging
 * information for that page.
 */
using System.Collections.Generic;

using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.Common;
using Eltaria.DataObject.SharepointFolders;

namespace Eltaria.DataObject.WebAPI.ApiResponses.SharepointFolders
{
    public class SharepointFoldersListResponse : ControllerResponsePcl
    {
        public IEnumerable<SharepointFolderSdo> PaginatedList { get; set; }
        public PagingItemSdo PagingInfos { get; set; }
    }
}
