/*
 * Classifies a MobileMenuIdSdo by its enum name prefix, MobileFront or MobileAdmin; any other name
 * gives false for both.
 */
using System;

namespace Eltaria.DataObject.Menus {
    public static class MobileMenuIdSdoExtensions {
        public static bool IsFrontMenu(this MobileMenuIdSdo m) {
            return m.ToString().StartsWith("MobileFront");
        }

        public static bool IsAdminMenu(this MobileMenuIdSdo m) {
            return m.ToString().StartsWith("MobileAdmin");
        }
    }
}
