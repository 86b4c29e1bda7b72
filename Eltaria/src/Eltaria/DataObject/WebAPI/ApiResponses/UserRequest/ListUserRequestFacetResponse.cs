/*
 * Response mapping each Guid key to a facet information object. The dictionary has no initializer,
 * so it is null until a caller assigns one.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using System;
using System.Collections.Generic;
using Eltaria.DataObject.UserRequest;

namespace Eltaria.DataObject.WebAPI.ApiResponses.UserRequest
{
    public class ListUserRequestFacetResponse : ControllerResponsePcl
    {
        public Dictionary<Guid, UserRequestFacetsInfos> Result { get; set; }

        public ListUserRequestFacetResponse()
        {
        }
    }
}
