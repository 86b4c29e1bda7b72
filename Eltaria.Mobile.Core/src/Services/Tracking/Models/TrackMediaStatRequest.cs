/*
 * Request and result types for a resilient POST that sends media item statistics. The payload is a
 * TrackMediaItemStatsRequest.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.WebAPI.ApiRequests.Media;
using Eltaria.Mobile.Common.Models.Resilience;
using Eltaria.Mobile.Core.Resilience.Models;
using System;

namespace Eltaria.Mobile.Core.Services.Tracking.Models
{
    public class TrackMediaStatRequest : BaseResilientPostRequest<TrackMediaItemStatsRequest> { }

    /// <summary>
    /// Holds the success flag, the request, the ControllerResponsePcl and any exception.
    /// </summary>
    public class TrackMediaStatResult : IResilientHttpResult<TrackMediaStatRequest, ControllerResponsePcl>
    {
        public bool IsSuccess { get; set; }

        public TrackMediaStatRequest Request { get; set; }

        public ControllerResponsePcl Response { get; set; }

        public Exception Error { get; set; }
    }
}
