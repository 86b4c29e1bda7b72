/*
 * Abstract base for mobile menu entries; its get-only MenuId is set once by the constructor and
 * cannot change afterwards.
 */
using Eltaria.DataObject.Menus;
using Newtonsoft.Json;
using Eltaria.DataObject.JsonConverters.Menu;

namespace Eltaria.DataObject.Menus {
    [JsonConverter(typeof(MenuEntryConverter))] // is important in order that json deserialize works 
    public abstract class MobileMenuEntrySdo : MenuEntrySdo {
        public MobileMenuIdSdo MenuId { get; }

        public MobileMenuEntrySdo(MobileMenuIdSdo menuId) {
            MenuId = menuId;
        }
    }
}
