/*
 * Request and result types for a resilient POST that tracks a click on a notification's content
 * item.
 */
using Eltaria.DataObject.Notifications;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResult;
using Eltaria.Mobile.Common.Models.Resilience;
using Eltaria.Mobile.Core.Resilience.Models;
using System;

namespace Eltaria.Mobile.Core.Services.Tracking.Models
{
    public class TrackNotifClickContentRequest : BaseResilientPostRequest<NotificationContentItem> { }

    /// <summary>
    /// Typed on Result, and records success, the request, the server response and any error.
    /// </summary>
    public class TrackNotifClickContentResult : IResilientHttpResult<TrackNotifClickContentRequest, Result>
    {
        public bool IsSuccess { get; set; }

        public TrackNotifClickContentRequest Request { get; set; }

        public Result Response { get; set; }

        public Exception Error { get; set; }
    }
}
