/*
 * Resilient POST request with a ShareAction body that caps retries at one and can hold an API
 * error code, which stays null until set.
 */
using System.Net.Http;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Errors;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.SocialActions;
using Eltaria.Mobile.Core.Resilience.Models;

namespace Eltaria.Mobile.Core.Services.SocialActions.Models;

public class ShareRequest : BaseResilientPostRequest<ShareAction>
{
    public override int GetMaxRetryCount()
    {
        return 1;
    }

    public ApiErrorCode? ApiErrorCode { get; set; }
}
