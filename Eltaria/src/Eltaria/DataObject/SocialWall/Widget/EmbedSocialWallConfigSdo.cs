/*
 * Holds an embedded social wall configuration, and IsValid checks that it has the required fields
 * and a channel source that fits its settings.
 */
using Eltaria.DataObject.FilterRule;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Eltaria.DataObject.SocialWall.Widget
{
   public class EmbedSocialWallConfigSdo : IValidModel
    {
        public Guid CfgId { get; set; }

        public string SerializedParams { get; set; }

        public string Title { get; set; }

        public bool IsAuthenticateMode { get; set; }

        public bool IsCrossCompany { get; set; }

        public SocialWallConfigStateSdo State { get; set; }

        public IEnumerable<Guid> Channels { get; set; }

        public List<string> AccessDomains { get; set; }

        public WidgetTypeSdo WidgetType { get; set; }

        public List<FilterRuleCriteriaSdo> ConfigRulesCriterias { get; set; }

        public bool IsGenericChannelsEnable { get; set; }

        public bool IsValid()
        {
            // Title and SerializedParams must be non-empty and CfgId must not be Guid.Empty before
            // any channel rule is tested.
            if (string.IsNullOrEmpty(Title) || string.IsNullOrEmpty(SerializedParams) || Guid.Empty == CfgId)
            {
                return false;
            }

            var channelAndTagsCriteria = ConfigRulesCriterias != null && ConfigRulesCriterias.Any() && !IsGenericChannelsEnable;
            var channelCriteria = Channels != null && Channels.Any() && IsGenericChannelsEnable;
            // A TV widget with at least one channel passes whatever IsGenericChannelsEnable is.
            // For example, with the flag false, no rule criteria and two channels, only the Tv
            // case can make the result true.
            return channelAndTagsCriteria || channelCriteria || (Channels != null && Channels.Any() && WidgetType == WidgetTypeSdo.Tv);
        }
    }
}
