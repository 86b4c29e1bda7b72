/*
 * Outcome of a StoreShareLinkSacRequest: whether it succeeded, the request itself, the
 * ControllerResponsePcl returned and any exception raised, all settable.
 */
using System;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.Mobile.Common.Models.Resilience;

namespace Eltaria.Mobile.Core.Services.SocialActions.Models;

public class StoreShareLinkSacResult : IResilientHttpResult<StoreShareLinkSacRequest, ControllerResponsePcl>
{
    public bool IsSuccess { get; set; }
    public StoreShareLinkSacRequest Request { get; set; }
    public ControllerResponsePcl Response { get; set; }
    public Exception Error { get; set; }
}
