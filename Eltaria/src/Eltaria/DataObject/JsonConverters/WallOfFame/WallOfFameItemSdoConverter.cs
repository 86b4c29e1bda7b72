using Newtonsoft.Json.Linq;
using Eltaria.DataObject.WallOfFame;

namespace Eltaria.DataObject.JsonConverters.WallOfFame
{
    public class WallOfFameItemSdoConverter : JsonCreationConverter<WallOfFameItemSdo>
    {
        /// <summary>
        /// Picks the card class from "ItemType" through GetItemClass; a missing or unknown type
        /// returns null.
        /// </summary>
        protected override WallOfFameItemSdo Create(System.Type objectType, JObject jObject)
        {
            var type = jObject.Value<string>(nameof(WallOfFameItemSdo.ItemType));
            if (System.Enum.TryParse(type, out WallOfFameItemTypeSdo itemType))
                return itemType.GetItemClass();

            return null;
        }
    }
}
