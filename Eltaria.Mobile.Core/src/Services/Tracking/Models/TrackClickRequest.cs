/*
 * Request and result types for a resilient POST of a ClickAction.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.SocialActions;
using Eltaria.Mobile.Common.Models.Resilience;
using Eltaria.Mobile.Core.Resilience.Models;
using System;

namespace Eltaria.Mobile.Core.Services.Tracking.Models
{
    public class TrackClickRequest : BaseResilientPostRequest<ClickAction>
    {
        /// <summary>
        /// Flag telling the handler whether a channel tracking call should also be made.
        /// </summary>
        public bool ShouldTrackChannel { get; set; }
    }

    /// <summary>
    /// Unlike the other tracking results, this one carries a ClickResponsePcl, along with the
    /// request, a success flag and any error.
    /// </summary>
    public class TrackClickResult : IResilientHttpResult<TrackClickRequest, ClickResponsePcl>
    {
        public bool IsSuccess { get; set; }

        public TrackClickRequest Request { get; set; }

        public ClickResponsePcl Response { get; set; }

        public Exception Error { get; set; }
    }
}
