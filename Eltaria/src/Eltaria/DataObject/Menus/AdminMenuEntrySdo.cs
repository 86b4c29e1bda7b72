/*
 * A web menu entry limited to admin ids: the base stores id and hash first, then this throws
 * unless the MenuIdSdo name starts with Admin.
 */
using System;
using Eltaria.DataObject.ApiClients;

namespace Eltaria.DataObject.Menus {
    public class AdminMenuEntrySdo : WebMenuEntrySdo {
        public AdminMenuEntrySdo(MenuIdSdo menuId, string hash) : base(menuId, hash) {
            if (menuId.IsAdminMenu() == false) {
                throw new Exception("AdminMenuEntrySdo - menu admin uniquement");
            }
        }
    }
}
