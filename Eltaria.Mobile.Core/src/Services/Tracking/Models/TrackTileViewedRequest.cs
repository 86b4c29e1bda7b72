/*
 * Request and result types for a resilient POST that reports a tile as viewed, using a
 * ViewedActionSdo payload.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.SocialActions.Viewed;
using Eltaria.Mobile.Common.Models.Resilience;
using Eltaria.Mobile.Core.Resilience.Models;
using System;

namespace Eltaria.Mobile.Core.Services.Tracking.Models
{
    public class TrackTileViewedRequest : BaseResilientPostRequest<ViewedActionSdo> { }

    /// <summary>
    /// Holds the success flag, the request, the ControllerResponsePcl and any exception.
    /// </summary>
    public class TrackTileViewedResult : IResilientHttpResult<TrackTileViewedRequest, ControllerResponsePcl>
    {
        public bool IsSuccess { get; set; }

        public TrackTileViewedRequest Request { get; set; }

        public ControllerResponsePcl Response { get; set; }

        public Exception Error { get; set; }
    }
}
