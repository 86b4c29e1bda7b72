/*
 * Outcome of a ReactionsRequest: a success flag, the request sent, the LikeResponsePcl received
 * and any exception, all settable by whoever runs it.
 */
using System;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.Mobile.Common.Models.Resilience;

namespace Eltaria.Mobile.Core.Services.SocialActions.Models;

public class ReactionResult : IResilientHttpResult<ReactionsRequest, LikeResponsePcl>
{
    public bool IsSuccess { get; set; }
    public ReactionsRequest Request { get; set; }
    public LikeResponsePcl Response { get; set; }
    public Exception Error { get; set; }
}
