/*
 * Builds a mobile menu entry from "MenuId", choosing the admin or front class through the id's
 * extension checks and passing the id in.
 */
using Newtonsoft.Json.Linq;
using Eltaria.DataObject.Menus;

namespace Eltaria.DataObject.JsonConverters.Menu
{
    internal class MenuEntryConverter : JsonCreationConverter<MobileMenuEntrySdo>
    {
        protected override MobileMenuEntrySdo Create(System.Type objectType, JObject jObject)
        {
            var menuIdString = jObject.Value<string>("MenuId");
            System.Enum.TryParse(menuIdString, out MobileMenuIdSdo menuId);

            // Admin is checked first, so an id that passes both tests becomes an admin entry.
            if (menuId.IsAdminMenu())
            {
                return new MobileAdminMenuEntrySdo(menuId);
            }

            if (menuId.IsFrontMenu())
            {
                return new MobileFrontMenuEntrySdo(menuId);
            }

            return null;
        }
    }
}
