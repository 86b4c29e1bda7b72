/*
 * Paged response of newsletter list items for an audience, carrying the page's items with paging
 * details; both start as null.
 */
using System.Collections.Generic;
using Eltaria.DataObject.Common;
using Eltaria.DataObject.Newsletter;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Audience
{
    public class NewsletterAudienceListResponsePcl : ControllerResponsePcl
    {
        public NewsletterAudienceListResponsePcl() { }
        public PagingItemSdo PagingInfos { get; set; }
        public IList<NewsletterListItemSdo> PaginatedList { get; set; }
    }
}
