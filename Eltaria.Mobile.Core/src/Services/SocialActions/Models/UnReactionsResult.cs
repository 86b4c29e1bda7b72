/*
 * Outcome of an UnReactionsRequest: a success flag, the request, a LikeResponsePcl response of the
 * same type reaction results use, and any exception.
 */
using System;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.Mobile.Common.Models.Resilience;

namespace Eltaria.Mobile.Core.Services.SocialActions.Models;

public class UnReactionsResult : IResilientHttpResult<UnReactionsRequest, LikeResponsePcl>
{
    public bool IsSuccess { get; set; }
    public UnReactionsRequest Request { get; set; }
    public LikeResponsePcl Response { get; set; }
    public Exception Error { get; set; }
}
