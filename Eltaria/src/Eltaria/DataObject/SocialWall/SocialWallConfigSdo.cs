/*
 * Carries one social wall configuration: its id, type and state, the channel ids, its parameters
 * kept as a serialized string, display and link settings, and optional organization, channel
 * configuration and filter rule ids.
 */
using Eltaria.DataObject.SocialWall.Widget;
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.SocialWall
{
    public class SocialWallConfigSdo
    {
        public Guid CfgId { get; set; }
        /// <summary>
        /// The IsWidget extension groups three of these types as widget configurations.
        /// </summary>
        public SocialWallConfigTypeSdo ConfigType { get; set; }
        public SocialWallConfigStateSdo State { get; set; }
        public IEnumerable<Guid> Channels { get; set; }
        public string SerializedParams { get; set; }
        public Guid? OrgId { get; set; }
        public Guid? ChannelsConfigId { get; set; }
        public int SlideModeVersion { get; set; }
        public string Title { get; set; }
        public string CompanyUrl { get; set; }
        public string Permalink { get; set; }
        public bool IsAuthenticateMode { get; set; }
        public bool IsCrossCompany { get; set; }
        public SocialWallChannelConfigTypeSdo ChannelConfigType { get; set; }
        public WidgetTypeSdo WidgetType { get; set; }
        public Guid? FilterRuleId { get; set; }

    }
}
