using Newtonsoft.Json;
using Eltaria.DataObject.Moblock.Enums;
using Eltaria.DataObject.Moblock.JsonConverters;

namespace Eltaria.DataObject.Moblock.Config
{
    /// <summary>
    /// Plain channel block whose ChannelId is set freely, unlike the Trending and MyEltaria ones.
    /// </summary>
    [JsonConverter(typeof(MoblockConfigJsonConverter))]
    public class ChannelMoblockConfigSdo : BaseChannelMoblockConfigSdo
    {
        public override MoblockTypeSdo Type => MoblockTypeSdo.Channel;
    }
}
