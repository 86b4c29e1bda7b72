/*
 * Describes one embed media provider's setup for an organisation, and optionally for a group, with
 * its string settings and usage contexts. The capability flags are not stored but computed from
 * the Provider value each time they are read. The lookup helpers return null instead of throwing
 * when Config or UsageContext is missing.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Eltaria.DataObject.Media.Embed
{
    public class MediaEmbedProviderConfigSdo
    {
        public Guid Id { get; set; }
        public Guid OrgId { get; set; }
        public Guid? GroupId { get; set; }
        public bool IsActive { get; set; }
        public EmbedMediaProviderSdo Provider { get; set; }
        public string ProviderKey { get; set; }
        public Dictionary<string, string> Config { get; set; }
        public bool IsLiveCreationEnabled { get; set; }
        public bool CanBeLiveProvider { get; set; }

        /// <summary>
        /// Each of these three read-only flags asks Provider on every read, so changing Provider
        /// changes them at once.
        /// </summary>
        public bool HasMediaContainers
        {
            get { return Provider.HasMediaContainers(); }
        }

        public bool HasMediaContainersForAdminForm
        {
            get { return Provider.HasMediaContainersForAdminForm(); }
        }

        public bool AdminCanEditConfig
        {
            get { return Provider.AdminCanEditConfig(); }
        }

        public List<EmbedProviderUsageContextSdo> UsageContext { get; set; }


        public bool IsLiveCreationFeatureEnabled()
        {
            return IsLiveCreationEnabled;
        }

        public string GetKeyFromConfig(string key)
        {
            // ?? binds tighter than ?:, so a null Config reads as false and gives null, as does a
            // missing key; e.g. Config {"a":"x"} with key "b" gives null.
            return Config?.ContainsKey(key) ?? false ? Config[key] : null;
        }


        public EmbedProviderUsageContextSdo GetPrivateConfig()
        {
            // First media library context that is not publicly viewable, or null if UsageContext
            // is null or nothing matches; any later matches are ignored.
            return UsageContext?.FirstOrDefault(c => c.EntityType == MediaEmbedEntityTypeSdo.MediaLibrary && c.CanBeViewedPublicly == false);
        }

        public EmbedProviderUsageContextSdo GetPublicConfig()
        {
            // The public counterpart of GetPrivateConfig, with the same null and first-match
            // rules.
            return UsageContext?.FirstOrDefault(c => c.EntityType == MediaEmbedEntityTypeSdo.MediaLibrary && c.CanBeViewedPublicly == true);
        }
    }
}
