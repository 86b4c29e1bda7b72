/*
 * Request and result types for a resilient POST that tracks a click on a notification toast.
 */
using Eltaria.DataObject.Notifications;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResult;
using Eltaria.Mobile.Common.Models.Resilience;
using Eltaria.Mobile.Core.Resilience.Models;
using System;

namespace Eltaria.Mobile.Core.Services.Tracking.Models
{
    public class TrackClickToastRequest : BaseResilientPostRequest<NotificationAction> { }

    /// <summary>
    /// The response type is Result, not ControllerResponsePcl, together with the request, a success
    /// flag and any exception.
    /// </summary>
    public class TrackClickToastResult : IResilientHttpResult<TrackClickToastRequest, Result>
    {
        public bool IsSuccess { get; set; }

        public TrackClickToastRequest Request { get; set; }

        public Result Response { get; set; }

        public Exception Error { get; set; }
    }
}
