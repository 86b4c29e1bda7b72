/*
 * Request and result types for a resilient POST that records a click in My Apps. The request
 * payload is a single Guid.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.Mobile.Common.Models.Resilience;
using Eltaria.Mobile.Core.Resilience.Models;
using System;

namespace Eltaria.Mobile.Core.Services.Tracking.Models
{
    public class TrackClickMyAppsRequest : BaseResilientPostRequest<Guid> { }

    /// <summary>
    /// Holds the success flag, the original request, the ControllerResponsePcl and any exception.
    /// </summary>
    public class TrackClickMyAppsResult : IResilientHttpResult<TrackClickMyAppsRequest, ControllerResponsePcl>
    {
        public bool IsSuccess { get; set; }

        public TrackClickMyAppsRequest Request { get; set; }

        public ControllerResponsePcl Response { get; set; }

        public Exception Error { get; set; }
    }
}
