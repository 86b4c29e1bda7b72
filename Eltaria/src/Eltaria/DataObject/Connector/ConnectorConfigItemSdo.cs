/*
 * Holds one connector configuration's summary: who updated it and when, its name and target feed,
 * how many rules and pushed posts it has, its targeted URL and its web-targeting and
 * restricted-channel flags.
 */
using System;
using Eltaria.DataObject.User;

namespace Eltaria.DataObject.Connector
{
    public class ConnectorConfigItemSdo
    {
        public UserLightSdo Updater { get; set; }
        public DateTime LastUpdateDate { get; set; }
        /// <summary>
        /// Each new instance gets a fresh Guid unless a caller or deserializer sets another.
        /// </summary>
        public Guid Id { get; set; } = Guid.NewGuid();
        public string Name { get; set; }
        public string TargetFeedId { get; set; }
        public int NbRules { get; set; }
        public int NbPushedPosts { get; set; }
        public string TargetedUrl { get; set; }
        public bool IsWebTargeted { get; set; }
        public bool ShouldForceRestrictedChannels { get; set; }
    }
}
