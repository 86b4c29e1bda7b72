/*
 * Resilient POST request with a StoreShareLinkSacRequestPcl body; it adds nothing to its base
 * class.
 */
using System.Net.Http;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Share;
using Eltaria.Mobile.Core.Resilience.Models;

namespace Eltaria.Mobile.Core.Services.SocialActions.Models;

public class StoreShareLinkSacRequest : BaseResilientPostRequest<StoreShareLinkSacRequestPcl>
{
}
