/*
 * MyEltaria block config whose ChannelId always reads Guid.Empty, since the override only replaces
 * the getter and an assigned value is never read back.
 */
using System;
using Newtonsoft.Json;
using Eltaria.DataObject.Moblock.Enums;
using Eltaria.DataObject.Moblock.JsonConverters;

namespace Eltaria.DataObject.Moblock.Config
{
    [JsonConverter(typeof(MoblockConfigJsonConverter))]
    public class MyEltariaMoblockConfigSdo : BaseChannelMoblockConfigSdo
    {
        public override Guid ChannelId => Guid.Empty;
        public override MoblockTypeSdo Type => MoblockTypeSdo.MyEltaria;
    }
}
