/*
 * Bundles Eltaria categories, connector settings and a flag for the Workplace bot push feature;
 * both lists stay null until assigned.
 */
using System.Collections.Generic;
using Eltaria.DataObject.ChannelCategory;
using Eltaria.DataObject.Connector;

namespace Eltaria.DataObject.Company.Workplace
{
    public class WorkplaceConfig
    {
        public List<CategoryLightSdo> EltariaCategories { get; set; }
        public List<ConnectorConfigItemSdo> Settings { get; set; }
        public bool IsFacebookWorkplaceBotPushFeatureEnabled { get; set; }
    }
}
