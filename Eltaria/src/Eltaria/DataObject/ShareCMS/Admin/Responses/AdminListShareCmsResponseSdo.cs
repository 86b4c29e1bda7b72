/*
 * Admin response that returns the whole list of share configurations at once.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.Common;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Eltaria.DataObject.ShareCMS.Admin.Responses
{
    public class AdminListShareCmsResponseSdo : ControllerResponsePcl
    {
        public List<ShareCmsSdo> PaginatedList { get; }
        public PagingItemSdo PagingInfos { get; set; }

        public AdminListShareCmsResponseSdo(List<ShareCmsSdo> list) : base(true)
        {
            PaginatedList = list;
            // The paging info comes only from the list count, with the full list shown as one
            // page. A null list throws here at list.Count.
            PagingInfos = PagingItemSdo.FullListOnePage(list.Count);
        }

    }
}
