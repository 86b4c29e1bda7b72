using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Eltaria.DataObject.WebAPI.ApiRequests.GoogleDrive
{
    /// <summary>
    /// Get external ids for given media ids
    /// </summary>
    public class GetMediaExternalIdsFromMediaIdsRequest
    {
        /// <summary>
        /// Media ids to look up. This is not marked Required, so it may be null.
        /// </summary>
        public List<Guid> Ids { get; set; }
    }
}
