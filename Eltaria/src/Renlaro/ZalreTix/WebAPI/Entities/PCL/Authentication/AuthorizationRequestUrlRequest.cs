/*
 * Data-only request shape naming an access provider, callback addresses, request type, scope
 * context and page id; its single method classifies the request type as sign-in or not.
 */
using Eltaria.DataObject.AuthAndRegister;
using Eltaria.DataObject.Social;
using Eltaria.DataObject.SocialNetwork;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Authentication
{
    public class AuthorizationRequestUrlRequest
    {
        public AccessProviderTypeSdo ProviderType { get; set; }

        public string CallbackUrl { get; set; }

        /// <summary>
        /// IsAuthentication returns true only for AppAuthorization and RefreshingToken, so any
        /// other value reads as a permission-only request.
        /// </summary>
        public SocialNetworkPermissionsRequestTypeSdo RequestType { get; set; }

        /// <summary>
        /// True for the sign-in flows, AppAuthorization and RefreshingToken, and false for
        /// permission-only requests.
        /// </summary>
        public bool IsAuthentication() => RequestType == SocialNetworkPermissionsRequestTypeSdo.AppAuthorization || SocialNetworkPermissionsRequestTypeSdo.RefreshingToken == RequestType;
        
        /// <summary>
        /// Separate from CallbackUrl; nothing in this class relates the two.
        /// </summary>
        public string LoginCallbackScheme { get; set; }

        public AuthScopeContextSdo AuthScopeContext { get; set; }

        public string PageId { get; set; }
    }
}
