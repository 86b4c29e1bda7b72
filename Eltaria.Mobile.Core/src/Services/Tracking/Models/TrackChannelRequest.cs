/*
 * Request and result types for a resilient POST that tracks channel activity. The request carries
 * a ChannelActivity payload plus the channel type being tracked.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.Mobile.Common.Models.Resilience;
using Eltaria.Mobile.Core.Resilience.Models;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Channels;
using System;

namespace Eltaria.Mobile.Core.Services.Tracking.Models
{
    public class TrackChannelRequest : BaseResilientPostRequest<ChannelActivity>
    {
        public TrackingChannelType Type { get; set; }
    }

    /// <summary>
    /// Pairs the request with a ControllerResponsePcl, a success flag and any exception.
    /// </summary>
    public class TrackChannelResult : IResilientHttpResult<TrackChannelRequest, ControllerResponsePcl>
    {
        public bool IsSuccess { get; set; }

        public TrackChannelRequest Request { get; set; }

        public ControllerResponsePcl Response { get; set; }

        public Exception Error { get; set; }
    }
}
