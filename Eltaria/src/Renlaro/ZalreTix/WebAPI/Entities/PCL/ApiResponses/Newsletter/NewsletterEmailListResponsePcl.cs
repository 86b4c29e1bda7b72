/*
 * Returns one page of newsletter email items, with paging details placing the page within the full
 * list, inside the shared controller response.
 */
using System.Collections.Generic;
using Eltaria.DataObject.Common;
using Eltaria.DataObject.Communication.Stats;
using Eltaria.DataObject.Newsletter;
using Eltaria.DataObject.Newsletter.EmailList;
using Eltaria.DataObject.PermissionScope;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Newsletter
{
    public class NewsletterEmailListResponsePcl :ControllerResponsePcl
    {
        public NewsletterEmailListResponsePcl() { }

        public PagingItemSdo PagingInfos { get; set; }

        public IList<NewsletterEmailItemSdo> PaginatedList { get; set; }
    }
}
