/*
 * Bundles Yammer groups, Eltaria categories, connector settings and a feature flag, and exposes
 * the bearer only as a fixed masked string driven by IsBearerSet.
 */
using System.Collections.Generic;
using Eltaria.DataObject.ChannelCategory;
using Eltaria.DataObject.Connector;

namespace Eltaria.DataObject.Company.Yammer
{
    public class YammerPushPostConfig
    {
        public List<YammerGroup> YammerGroups { get; set; }
        public List<CategoryLightSdo> EltariaCategories { get; set; }
        public List<ConnectorConfigItemSdo> Settings { get; set; }

        public bool IsBearerSet { get; set; }
        /// <summary>
        /// Returns the fixed mask when IsBearerSet is true and an empty string otherwise, so no
        /// real token value is held or returned by this class.
        /// </summary>
        public string MaskedBearer
        {
            get
            {
                return IsBearerSet ? MaskedBearerValue : "";
            }
        }

        public string MaskedBearerValue
        {
            get
            {
                return "****************************";
            }
        }
        public bool IsYammerPushPostFeatureEnabled { get; set; }
    }
}
