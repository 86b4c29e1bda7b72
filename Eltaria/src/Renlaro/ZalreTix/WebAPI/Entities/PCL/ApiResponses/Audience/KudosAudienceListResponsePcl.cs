/*
 * Paged response of kudos audience objects for admins, with paging details; the constructor
 * initializes neither property.
 */
using System.Collections.Generic;
using Eltaria.DataObject.Common;
using Eltaria.DataObject.Kudos;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Audience
{
    public class KudosAudienceListResponsePcl : ControllerResponsePcl
    {
        public KudosAudienceListResponsePcl() { }
        public PagingItemSdo PagingInfos { get; set; }
        public IList<AdminAudienceKudosSdo> PaginatedList { get; set; }
    }
}
