/*
 * Describes a connector: its name, target feed, access token, filter rule criteria, and whether it
 * targets a web URL and forces restricted channels.
 */
using Eltaria.DataObject.FilterRule;
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.Connector
{
    public class ConnectorDetailSdo
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string TargetFeedId { get; set; }
        public string AccessToken { get; set; }
        public List<FilterRuleCriteriaSdo> ConfigRulesCriterias { get; set; }
        public string TargetedUrl { get; set; }
        public Boolean IsWebTargeted { get; set; }
        public Boolean ShouldForceRestrictedChannels { get; set; }
    }
}
