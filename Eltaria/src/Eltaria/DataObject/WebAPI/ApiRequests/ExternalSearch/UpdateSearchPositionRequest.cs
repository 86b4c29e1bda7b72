/*
 * Carries a batch of external search moves, each giving an endpoint and audience a new position.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Eltaria.DataObject.WebAPI.ApiRequests.ExternalSearch
{
    public class UpdateSearchPositionRequest
    {
        public List<MoveSearchRequest>? MovedSearch { get; set; }
    }

    /// <summary>
    /// One move of the batch, naming the endpoint, its audience and the new position.
    /// </summary>
    public class MoveSearchRequest
    {
        public Guid SearchEndpointId { get; set; }

        public Guid AudienceId { get; set; }

        public int Position { get; set; }
    }
}
