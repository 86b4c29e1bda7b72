/*
 * Controller response mapping each Guid key to its ExternalSearchFacetInfos, so facets are looked
 * up by identifier rather than listed.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.ExternalSearch;
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.WebAPI.ApiResponses.ExternalSearch
{
    public  class ExternalSearchListFacetsResponse : ControllerResponsePcl
    {
        public Dictionary<Guid,ExternalSearchFacetInfos> Facets { get; set; }
    }
}
