/*
 * Outcome of a ShareRequest: a success flag, the request sent, the ShareResponsePcl received and
 * any exception, each settable by the runner.
 */
using System;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.Mobile.Common.Models.Resilience;

namespace Eltaria.Mobile.Core.Services.SocialActions.Models;

public class ShareResult : IResilientHttpResult<ShareRequest, ShareResponsePcl>
{
    public bool IsSuccess { get; set; }
    public ShareRequest Request { get; set; }
    public ShareResponsePcl Response { get; set; }
    public Exception Error { get; set; }
}
