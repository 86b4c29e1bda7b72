using Eltaria.DataObject.AuthAndRegister;
using Eltaria.DataObject.SocialNetwork;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Authentication
{
    /// <summary>
    /// AuthorizationRequestUrl may stay null when the entry is built by
    /// EltariaAccessProcessResponse.AddProviders from a plain provider list.
    /// </summary>
    public class AuthorizationRequestUrlResponse
    {
        public AccessProviderTypeSdo ProviderType { get; set; }

        public string AuthorizationRequestUrl { get; set; }

        public string CallbackUrl { get; set; }

        public SocialNetworkPermissionsRequestTypeSdo RequestType { get; set; }

        public bool IsProviderPro { get; set; }

        public bool UseViewController { get; set; }

        public bool HasMfa { get; set; }
    }
}
