/*
 * Abstract common base for web and mobile menu entries; it holds no state.
 */
namespace Eltaria.DataObject.Menus {
    public abstract class MenuEntrySdo {
        public MenuEntrySdo() {}
    }
}
