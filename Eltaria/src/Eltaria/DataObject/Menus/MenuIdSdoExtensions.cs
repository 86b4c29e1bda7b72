/*
 * Classifies a MenuIdSdo by the prefix of its enum name, Front or Admin; a name with neither
 * prefix gives false for both.
 */
using System;

namespace Eltaria.DataObject.Menus {
    public static class MenuIdSdoExtensions {
        public static bool IsFrontMenu(this MenuIdSdo m) {
            return m.ToString().StartsWith("Front");
        }

        public static bool IsAdminMenu(this MenuIdSdo m) {
            return m.ToString().StartsWith("Admin");
        }
    }
}
