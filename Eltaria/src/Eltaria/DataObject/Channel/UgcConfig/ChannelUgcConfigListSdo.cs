/*
 * A page of FrontChannelUgcConfigSdo items; TotalItems is stored separately and not computed from
 * PaginatedList.
 */
using System.Collections.Generic;

namespace Eltaria.DataObject.Channel.UgcConfig
{
    public class ChannelUgcConfigListSdo
    {
        public IEnumerable<FrontChannelUgcConfigSdo> PaginatedList { get; set; }
        public int TotalItems { get; set; }
    }
}
