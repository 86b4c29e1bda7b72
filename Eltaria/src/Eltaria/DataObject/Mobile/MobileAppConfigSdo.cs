/*
 * Bundles an app's configuration: authentication mode and forced external providers, per-store
 * URLs, notification hub settings, per-platform redirects to a new app and a privacy link.
 * Newtonsoft.Json attributes shape the output: the two computed flags are left out, and IsActive
 * is written even when false. The nested classes describe each forced provider and the hub.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Eltaria.DataObject.Mobile
{
    public class MobileAppConfigSdo
    {
        public int AuthMode { get; set; }
        public IEnumerable<ExternalProvider> ForcedExternalProviders { get; set; }
        public string UrlGoogleStore { get; set; }
        public string UrlHuaweiStore { get; set; }
        public string UrlAppleStore { get; set; }
        public NotificationHubConfig HubConfig { get; set; }
        public string OpenEltariaCode { get; set; }
        public bool AllowRegistrationNumber { get; set; }
        /// <summary>
        /// Derived from OpenEltariaCode and left out of JSON, so the code alone decides it; blank
        /// or whitespace-only counts as off.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public bool IsOpenEltaria { get => !string.IsNullOrWhiteSpace(OpenEltariaCode); }
        /// <summary>
        /// Any nonzero AuthMode counts as enabled, so 0 alone means off.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public bool IsAuthModeEnabled { get => AuthMode != 0; }
        /// <summary>
        /// Include keeps false in the output even when serializer settings drop default values; a
        /// new object starts active.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(DefaultValueHandling = Newtonsoft.Json.DefaultValueHandling.Include)]
        public bool IsActive { get; set; } = true;

        public bool AndroidRedirectNewApp { get; set; }

        public string AndroidRedirectNewAppUrl { get; set; }

        public bool IosRedirectNewApp { get; set; }

        public string IosRedirectNewAppUrl { get; set; }

        /// <summary>
        /// A supprimer quand Play Integrity sera généralisé
        /// </summary>
        [System.Obsolete("A supprimer quand Play Integrity sera généralisé")]
        public bool UsePlayIntegrity { get; set; }

        /// <summary>
        /// These three carry only the compiler warning and no JSON attribute, so they are still
        /// serialized with the rest.
        /// </summary>
        [System.Obsolete("Company setting")]
        public int PictureMaxUploadSize { get; set; }
        [System.Obsolete("Company setting")]
        public int ChatDocumentMaxUploadSize { get; set; }
        [System.Obsolete("Company setting")]
        public int ChatMaxParticipantsPerRoom { get; set; }

        public string PrivacyLink { get; set; }
        public bool ShowPrivacyLink { get; set; }

        public class ExternalProvider
        {
            public string Type { get; set; }
            public string ProviderName { get; set; }
            /// <summary>
            /// Starts empty rather than null.
            /// </summary>
            public string Realm { get; set; } = string.Empty;
            public int SsoAuthBrowser { get; set; }
        }

        public class NotificationHubConfig
        {
            public string Name { get; set; }
            public string CxString { get; set; }
        }
    }
}
