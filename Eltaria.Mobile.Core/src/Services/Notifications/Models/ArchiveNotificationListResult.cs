/*
 * Outcome of an archive-list request: the request sent, the API Result returned, a success flag
 * and any exception raised, as the resilience result interface requires.
 */
using System;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResult;
using Eltaria.Mobile.Common.Models.Resilience;

namespace Eltaria.Mobile.Core.Services.Notifications.Models;

public class ArchiveNotificationListResult: IResilientHttpResult<ArchiveNotificationListRequest, Result>
{
    public bool IsSuccess { get; set; }
    public ArchiveNotificationListRequest Request { get; set; }
    public Result Response { get; set; }
    public Exception Error { get; set; }
}
