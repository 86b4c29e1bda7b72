using Newtonsoft.Json.Linq;
using Eltaria.DataObject.UserGroup;

namespace Eltaria.DataObject.JsonConverters.UserGroup
{
    public class UserGroupSelectorItemSdoConverter : JsonCreationConverter<UserGroupSelectorItemSdo>
    {
        /// <summary>
        /// Picks the item class from "UserGroupFormat" through GetItemClass; a missing or unknown
        /// format returns null.
        /// </summary>
        protected override UserGroupSelectorItemSdo Create(System.Type objectType, JObject jObject)
        {
            var format = jObject.Value<string>(nameof(UserGroupSelectorItemSdo.UserGroupFormat));
            if (System.Enum.TryParse(format, out UserGroupFormatSdo groupFormat))
                return groupFormat.GetItemClass();

            return null;
        }
    }
}
