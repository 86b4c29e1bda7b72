/*
 * Returns one page of suggested post entries and the paging information that locates that page in
 * the full list.
 */
using System.Collections.Generic;
using Renlaro.ZalreTix.WebAPI.Entities.Contract.ApiResponses;
using Eltaria.DataObject.Common;
using Eltaria.DataObject.Post.Suggest.List;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.SuggestedPost
{
    public class ListSuggestedPostsResponsePcl : ControllerResponsePcl
    {
        public List<PostSuggestEntrySdo> PaginatedList { get; set; }
        public PagingItemSdo PagingInfos { get; set; }
    }
}
