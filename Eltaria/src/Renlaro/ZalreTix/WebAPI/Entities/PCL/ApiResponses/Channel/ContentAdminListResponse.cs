/*
 * Carries one page of channel content admins plus the paging details that place that page within
 * the full list.
 */
using System.Collections.Generic;
using Eltaria.DataObject.Channel.User;
using Eltaria.DataObject.Common;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Channel
{
    public class ContentAdminListResponse : ControllerResponsePcl
    {
        public IEnumerable<ChannelContentAdminSdo> PaginatedList { get; set; }

        public PagingItemSdo PagingInfos { get; set; }
    }
}
