/*
 * Controller response for an external search. Results are grouped under Guid keys, each holding a
 * list of ExternalSearchResult, and the response also has a facet list and paging data.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.Common;
using Eltaria.DataObject.ExternalSearch;
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.WebAPI.ApiResponses.ExternalSearch
{
    public class ExternalSearchListResponse : ControllerResponsePcl
    {
        public Dictionary<Guid,List<ExternalSearchResult>> Results { get; set; }

        public List<ExternalSearchFacetInfos> Facets { get; set; }

        public PagingItemSdo PagingInfos { get; set; }
    }
}
