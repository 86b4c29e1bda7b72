/*
 * One named setting value for a company on a social network, carrying the network's name and short
 * name alongside the ids.
 */
using System;
using Eltaria.DataObject.Company.Enumerations;

namespace Eltaria.DataObject.Company.CompanySocialNetwork
{
    public class CompanyNetworkSettingLightSdo
    {
        public Guid NetworkId { get; set; }
        public Guid CompanyId { get; set; }
        public string NetworkName { get; set; }
        public string NetworkShortName { get; set; }
        public CompanyNetworkSettingNameSdo Name { get; set; }
        public string Value { get; set; }
    }
}
