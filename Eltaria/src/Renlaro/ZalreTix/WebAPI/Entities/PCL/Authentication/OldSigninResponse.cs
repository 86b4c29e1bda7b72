/*
 * Describes a sign-in answer marked Obsolete that holds either an access token or a registration
 * payload, as the nested SigninResponseType tells. It also carries company, device, social
 * registration, share and web part details. Device is written to JSON as the enum name string
 * through StringEnumConverter.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.SocialActions;
using Eltaria.DataObject.User.AuthAndRegister;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Authentication
{
    [System.Obsolete]
    public class OldSigninResponse
    {
        public bool Success { get; set; }

        public string Message { get; set; }

        public SigninResponseType Type { get; set; }

        public ApiAuthenticationToken OAuthAccessToken { get; set; }

        public string RegistrationKey { get; set; }

        public string UserName { get; set; }

        public Eltaria.DataObject.SocialNetwork.SocialNetworkNameSdo EmbedderApp { get; set; }

        public System.Guid LastUsedCompanyId { get; set; }

        public string LastUserCompanyPermalink { get; set; }

        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public Eltaria.DataObject.ApiClients.DeviceName? Device { get; set; }

        public System.Collections.Generic.List<Companies.CompanyDetail> RegistrationCompanies { get; set; }

        /// <summary>
        /// A new Guid is generated for each instance unless one is assigned, so two unset instances
        /// never share an id.
        /// </summary>
        public System.Guid AuthenticationId { get; set; } = System.Guid.NewGuid();
        
        public SocialProviderRegistrationSdo RegistrationSocialUser { get; set; }

        public bool PasswordIsNeeded { get; set; }

        public string NetworkPermalink { get; set; }

        public ShareInfoPCL InstantShareInfo { get; set; }

        public System.Collections.Generic.Dictionary<string, string> WebPartParameters { get; set; }

        public string PasswordRegex { get; set; }

        public System.Guid UserId { get; set; }

        /// <summary>
        /// The two values tell which payload the response holds.
        /// </summary>
        public enum SigninResponseType
        {
            AccessTokenResponse,
            RegistrationResponse
        }
    }
}
