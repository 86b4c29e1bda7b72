/*
 * Resilient POST request whose body is a LikeAction; all behaviour comes from its base class.
 */
using System.Net.Http;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.SocialActions;
using Eltaria.Mobile.Core.Resilience.Models;

namespace Eltaria.Mobile.Core.Services.SocialActions.Models;

public class ReactionsRequest : BaseResilientPostRequest<LikeAction>
{

}
