/*
 * Abstract base for web menu entries: it stores the menu id and hash once, and GetHref builds a
 * hash route, so hash "users" gives "#/users".
 */
namespace Eltaria.DataObject.Menus {
    public abstract class WebMenuEntrySdo : MenuEntrySdo {
        public string Hash { get; }
        
        public string GetHref() {
            return "#/" + this.Hash;
        }

        public MenuIdSdo MenuId { get; }

        public WebMenuEntrySdo(MenuIdSdo menuId, string hash) :  base() {
            this.Hash = hash;
            this.MenuId = menuId;
        }
    }
}
