/*
 * Challenge block config with no settings of its own; its fixed Type lets the converter pick this
 * class.
 */
using Newtonsoft.Json;
using Eltaria.DataObject.Moblock.Enums;
using Eltaria.DataObject.Moblock.JsonConverters;

namespace Eltaria.DataObject.Moblock.Config
{
    [JsonConverter(typeof(MoblockConfigJsonConverter))]
    public class ChallengeMoblockConfigSdo : MoblockConfigSdo
    {
        public override MoblockTypeSdo Type => MoblockTypeSdo.Challenge;
    }
}
