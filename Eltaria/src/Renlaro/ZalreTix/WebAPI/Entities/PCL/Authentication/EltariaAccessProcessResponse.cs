/*
 * Result of the access process, with a Providers map keyed by provider type that both AddProviders
 * overloads fill. Each overload keeps the first entry for a type and skips later ones, so an entry
 * already present is never overwritten. Version starts at 3, and GetVersion falls back to 1 only
 * when Version has been set to null.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.EmbedApps;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Errors;
using Eltaria.DataObject.AuthAndRegister;
using Eltaria.DataObject.User.AuthAndRegister;
using System.Collections.Generic;
using Eltaria.DataObject.Mobile;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Authentication
{
    public class EltariaAccessProcessResponse
    {
        public string UserEmail { get; set; }

        public AccessUserStatusSdo UserStatus { get; set; }

        public AccessWorkflowSdo Workflow { get; set; }

        public ApiErrorCode ErrorType { get; set; }

        public string RegistrationKey { get; set; }

        public EmbeddedUserInfosPCL UserInfos { get; set; }

        public AccessFormsCustomizationInfosSdo CustomizationInfos { get; set; }

        /// <summary>
        /// Starts as an empty map, so AddProviders and HasProvider work on a fresh instance without
        /// a null check.
        /// </summary>
        public Dictionary<AccessProviderTypeSdo, AuthorizationRequestUrlResponse> Providers { get; set; } = new System.Collections.Generic.Dictionary<AccessProviderTypeSdo, AuthorizationRequestUrlResponse>();

        public SignupResponse SignupResponse { get; set; }

        public bool ForceEdgeBrowser { get; set; }

        public int? Version { get; set; } = 3;
        public AppIntegrityPolicy IntegrityPolicy { get; set; }

        /// <summary>
        /// Builds a bare entry for each type, with only ProviderType and IsProviderPro set, so the
        /// URL fields stay null. A repeated type, as in [A, A], yields one entry.
        /// </summary>
        public void AddProviders(AccessProviderTypeSdo[] providers)
        {
            foreach (var provider in providers)
            {
                if (Providers.ContainsKey(provider))
                    continue;

                Providers[provider] = new AuthorizationRequestUrlResponse
                {
                    ProviderType = provider,
                    IsProviderPro = provider.IsProviderPro()
                };
            }
        }

        /// <summary>
        /// Routes each pair through AddProvider, so an existing key wins over the incoming value.
        /// </summary>
        public void AddProviders(Dictionary<AccessProviderTypeSdo, AuthorizationRequestUrlResponse> providers)
        {
            foreach (var provider in providers)
                AddProvider(provider.Key, provider.Value);
        }

        private void AddProvider(AccessProviderTypeSdo providerType, AuthorizationRequestUrlResponse provider)
        {
            if (Providers.ContainsKey(providerType))
                return;

            Providers[providerType] = provider;
        }


        public bool HasProvider(AccessProviderTypeSdo providerType)
        {
            return Providers.ContainsKey(providerType);
        }
        
        public int GetVersion()
        {
            return Version ?? 1;
        }
    }
}
