/*
 * Holds the public API settings: a global enable flag, per-product enable flags for contents, SCIM
 * and gamification, two subscription keys, and a SCIM endpoint URL with its JWT.
 */
using Eltaria.DataObject.PublicApi.Badges;
using Eltaria.DataObject.PublicApi.CustomActions;

namespace Eltaria.DataObject.PublicApi
{
    public class ApiConfigurationSdo
    {
        public bool IsApiEnabled { get; set; }
        public bool IsContentsProductEnabled { get; set; }
        public bool IsScimProductEnabled { get; set; }
        public bool IsGamificationProductEnabled { get; set; }
        public string ContentsSubscriptionKey { get; set; }
        public string GamificationSubscriptionKey { get; set; }
        public string ScimEndpointUrl { get; set; }
        public string ScimJwt { get; set; }


    }
}
