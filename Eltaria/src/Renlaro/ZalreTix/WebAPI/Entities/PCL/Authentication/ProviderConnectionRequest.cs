/*
 * Requests a connection to a provider through a callback URL, and returns a success flag and a
 * message.
 */
using Eltaria.DataObject.AuthAndRegister;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Authentication
{
    public class ProviderConnectionRequest
    {
        public AccessProviderTypeSdo ProviderType { get; set; }

        public string AuthentificationRequestCallbackUrl { get; set; }

        public bool IsOrgManagedAccount { get; set; }

        /// <summary>
        /// Performs an ordinal, case-sensitive search for the AskForPermissionCallback path inside
        /// the URL. The URL must be set before this is called, because Contains runs on it
        /// directly.
        /// </summary>
        public bool IsPermissionGranted() => AuthentificationRequestCallbackUrl.Contains("Account/AskForPermissionCallback");
    }

    public class ProviderConnectionResponse
    {
        public bool Success { get; set; }

        public string Message { get; set; }
    }
}
