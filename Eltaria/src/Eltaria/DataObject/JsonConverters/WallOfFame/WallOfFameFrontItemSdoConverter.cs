using Newtonsoft.Json.Linq;
using Eltaria.DataObject.WallOfFame;

namespace Eltaria.DataObject.JsonConverters.WallOfFame
{
    public class WallOfFameFrontItemSdoConverter : JsonCreationConverter<WallOfFameFrontItemSdo>
    {
        /// <summary>
        /// Picks the front card class from "ItemType" through GetFrontItemClass; a missing or
        /// unknown type returns null.
        /// </summary>
        protected override WallOfFameFrontItemSdo Create(System.Type objectType, JObject jObject)
        {
            var type = jObject.Value<string>(nameof(WallOfFameFrontItemSdo.ItemType));
            if (System.Enum.TryParse(type, out WallOfFameItemTypeSdo itemType))
                return itemType.GetFrontItemClass();

            return null;
        }
    }
}
