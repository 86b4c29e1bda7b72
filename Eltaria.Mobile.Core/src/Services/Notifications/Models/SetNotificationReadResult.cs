/*
 * Outcome of a mark-as-read request: the request sent, the API Result returned, a success flag and
 * any exception raised, matching the shape required by the resilience result interface.
 */
using System;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResult;
using Eltaria.Mobile.Common.Models.Resilience;

namespace Eltaria.Mobile.Core.Services.Notifications.Models
{
    public class SetNotificationReadResult: IResilientHttpResult<SetNotificationReadRequest, Result>
    {
        public bool IsSuccess { get; set; }
        public SetNotificationReadRequest Request { get; set; }
        public Result Response { get; set; }
        public Exception Error { get; set; }
    }
}
