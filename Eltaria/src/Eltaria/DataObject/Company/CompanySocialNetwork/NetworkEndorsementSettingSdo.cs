/*
 * Endorsement settings for a company on one network; the configuration is stored as a string and
 * turned into an enum on request.
 */
using System;
using Eltaria.DataObject.Company.Enumerations;
using Eltaria.DataObject.Extensions;

namespace Eltaria.DataObject.Company.CompanySocialNetwork
{
    public class NetworkEndorsementSettingSdo
    {
        public Guid NetworkId { get; set; }
        public Guid CompanyId { get; set; }
        public string NetworkName { get; set; }
        public string NetworkShortName { get; set; }
        public string EndorsementTagValue { get; set; }
        public String EndorsementConfig { get; set; }

        /// <summary>
        /// Converts EndorsementConfig through ToEnumSafe, giving Disable as the fallback value.
        /// </summary>
        public EndorsementTypeSdo GetEndorsementConfig()
        {
            return EndorsementConfig.ToEnumSafe(EndorsementTypeSdo.Disable);
        }
    }
}
