/*
 * Sends a registration key, provider type, PIN code and callback URL for signup. DeviceCulture
 * defaults to "en".
 */
using Eltaria.DataObject.AuthAndRegister;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Authentication
{
    public class SignupRequest
    {
        public string RegistrationKey { get; set; }

        public AccessProviderTypeSdo ProviderType { get; set; }

        public string DeviceCulture { get; set; } = "en";

        public string PinCode { get; set; }

        public string AuthentificationRequestCallbackUrl { get; set; }
    }

}
