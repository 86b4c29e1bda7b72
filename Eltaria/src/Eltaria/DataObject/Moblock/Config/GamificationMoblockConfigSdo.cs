/*
 * Gamification block config whose only own setting is whether to display a badge, beside its fixed
 * Type.
 */
using Newtonsoft.Json;
using Eltaria.DataObject.Moblock.Enums;
using Eltaria.DataObject.Moblock.JsonConverters;

namespace Eltaria.DataObject.Moblock.Config
{
    [JsonConverter(typeof(MoblockConfigJsonConverter))]
    public class GamificationMoblockConfigSdo : MoblockConfigSdo
    {
        public override MoblockTypeSdo Type => MoblockTypeSdo.Gamification;
        public bool DisplayBadge { get; set; }
    }
}
