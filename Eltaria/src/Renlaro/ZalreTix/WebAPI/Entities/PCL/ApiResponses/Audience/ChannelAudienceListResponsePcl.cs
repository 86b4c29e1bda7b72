/*
 * Paged response of admin channel items for an audience view, carrying the page's items and paging
 * details; both stay null until assigned.
 */
using System.Collections.Generic;
using Eltaria.DataObject.Common;
using Eltaria.DataObject.WebAPI.ApiResponses.Channel.AdminPage;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Audience
{
    public class ChannelAudienceListResponsePcl : ControllerResponsePcl
    {
        public ChannelAudienceListResponsePcl() { }
        public PagingItemSdo PagingInfos { get; set; }
        public IList<AdminChannelItemSdo> PaginatedList { get; set; }
    }
}
