/*
 * Resilient POST request whose body is a SocLikeRequestPcl, with no members beyond its base.
 */
using System.Net.Http;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests;
using Eltaria.Mobile.Core.Resilience.Models;

namespace Eltaria.Mobile.Core.Services.SocialActions.Models;

public class UnReactionsRequest : BaseResilientPostRequest<SocLikeRequestPcl>
{
}
