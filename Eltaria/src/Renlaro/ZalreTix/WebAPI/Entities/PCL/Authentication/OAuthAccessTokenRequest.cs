/*
 * Pairs a provider type with the text of the authorization request's query response, held as a
 * string.
 */
using Eltaria.DataObject.AuthAndRegister;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Authentication
{
    public class OAuthAccessTokenRequest
    {
        public AccessProviderTypeSdo ProviderType { get; set; }

        public string AutorizationRequestQueryResponse { get; set; }
    }
}
