/*
 * Describes an OAuth authorization outcome: the provider is read-only, while the codes, token and
 * error details are settable by whoever fills the response.
 */
using Eltaria.DataObject.SocialNetwork;

namespace Eltaria.Mobile.Common.Models.Authentication
{
    public interface IOAuthAuthorizationResponse
    {
        SocialNetworkNameSdo Provider { get; }
        string OAuthCode { get; set; }
        string OAuthVerifierCode { get; set; }
        string AccessToken { get; set; }
        OAuthAuthorizationRequestErrorType ErrorType { get; set; }
        string ErrorMessage { get; set; }
    }
}
