/*
 * Sorts access provider types into fixed arrays and answers membership questions about them
 * through extension methods. Each Is method runs Contains over one array, so moving a provider
 * between arrays changes every check built on that array. GetStandardProvidersToConnect takes the
 * whole enum minus None and drops the pro and custom providers, so a newly added enum value lands
 * in the standard connect list unless it is also listed in ProvidersPro or ProvidersCustom.
 */
using System;
using System.Linq;

namespace Eltaria.DataObject.AuthAndRegister
{
    public static class AccessProviderTypeSdoExtensions
    {
        /// <summary>
        /// Adfs, Oidc, Saml and OpenIdConnect appear here and in ProvidersGenericStyle, so those
        /// four count as both pro and generic.
        /// </summary>
        public static readonly AccessProviderTypeSdo[] ProvidersPro =

        {
            AccessProviderTypeSdo.OpenIdConnect,
            AccessProviderTypeSdo.Oidc,
            AccessProviderTypeSdo.Saml,
            AccessProviderTypeSdo.Salesforce,
            AccessProviderTypeSdo.ObdelioSso,
            AccessProviderTypeSdo.GoogleSso,
            AccessProviderTypeSdo.Adfs
        };

        /// <summary>
        /// EltariaByCode is also listed in both registration arrays, so it counts as custom and is
        /// still offered for registration.
        /// </summary>
        public static readonly AccessProviderTypeSdo[] ProvidersCustom =

        {
            AccessProviderTypeSdo.GarvivioSso,
            AccessProviderTypeSdo.EltariaByCode,
            AccessProviderTypeSdo.EltariaBackOffice
        };

        /// <summary>
        /// Unlike ProvidersEltariaForRegistration, this set leaves out EltariaDirectRegistration.
        /// GetStandardProvidersToRegister returns this same array instance rather than a copy.
        /// </summary>
        public static readonly AccessProviderTypeSdo[] ProvidersEltariaForRegistrationStandard =
        {
            AccessProviderTypeSdo.EltariaByForm,
            AccessProviderTypeSdo.EltariaByCode
        };

        public static readonly AccessProviderTypeSdo[] ProvidersEltariaForRegistration =

        {
            AccessProviderTypeSdo.EltariaByForm,
            AccessProviderTypeSdo.EltariaByCode,
            AccessProviderTypeSdo.EltariaDirectRegistration
        };

        public static readonly AccessProviderTypeSdo[] ProvidersEltariaForConnection =
            {AccessProviderTypeSdo.EltariaByForm};

        public static readonly AccessProviderTypeSdo[] ProvidersNotAllowedOnMobile =
            {AccessProviderTypeSdo.GarvivioSso};

        public static readonly AccessProviderTypeSdo[] ProvidersNotAllowedOnWeb =
            {AccessProviderTypeSdo.EltariaByCode};

        public static readonly AccessProviderTypeSdo[] ProvidersGenericStyle =
            {AccessProviderTypeSdo.Adfs, AccessProviderTypeSdo.Oidc, AccessProviderTypeSdo.Saml, AccessProviderTypeSdo.OpenIdConnect};
        
        public static bool IsProviderPro(this AccessProviderTypeSdo provider)
        {
            return ProvidersPro.Contains(provider);
        }
        
        public static bool IsProviderCustom(this AccessProviderTypeSdo provider)
        {
            return ProvidersCustom.Contains(provider);
        }
        
        public static bool IsProviderEltariaForRegister(this AccessProviderTypeSdo provider)
        {
            return ProvidersEltariaForRegistration.Contains(provider);
        }
        
        public static bool IsProviderEltariaForConnection(this AccessProviderTypeSdo provider)
        {
            return ProvidersEltariaForConnection.Contains(provider);
        }

        public static bool IsGenericProvider(this AccessProviderTypeSdo provider)
        {
            return ProvidersGenericStyle.Contains(provider);
        }

        /// <summary>
        /// Compares enum names in lower case, so "saml" and "SAML" both match Saml. A null string
        /// throws, because ToLowerInvariant is called on it.
        /// </summary>
        public static bool IsGenericProvider(this string provider)
        {
            return ProvidersGenericStyle.Select(p => p.ToString().ToLowerInvariant()).Contains(provider.ToLowerInvariant());
        }

        /// <summary>
        /// All defined providers except None.
        /// </summary>
        public static AccessProviderTypeSdo[] GetAllProviders()
        {
            // Enum.GetValues yields every defined value ordered by its numeric value, and None is
            // then filtered out.
            return Enum.GetValues(typeof(AccessProviderTypeSdo)).Cast<AccessProviderTypeSdo>()
                .Where(p => p != AccessProviderTypeSdo.None).ToArray();
        }
        
        public static AccessProviderTypeSdo[] GetStandardProvidersToRegister()
        {
            return ProvidersEltariaForRegistrationStandard;
        }

        public static AccessProviderTypeSdo[] GetStandardProvidersToConnect()
        {
            // Example: GoogleSso is pro and GarvivioSso is custom, so both are dropped, while
            // EltariaByForm stays because it is in neither array.
            return GetAllProviders().Where(provider => !IsProviderCustom(provider) && !IsProviderPro(provider)).ToArray();
        }
    }
}
