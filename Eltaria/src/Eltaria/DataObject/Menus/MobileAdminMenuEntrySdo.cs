/*
 * A mobile menu entry limited to admin ids: after the base stores MenuId, this throws unless the
 * MobileMenuIdSdo name starts with MobileAdmin.
 */
using System;
using Eltaria.DataObject.ApiClients;

namespace Eltaria.DataObject.Menus {
    public class MobileAdminMenuEntrySdo : MobileMenuEntrySdo {
        public MobileAdminMenuEntrySdo(MobileMenuIdSdo menuId) : base(menuId) {
            if (menuId.IsAdminMenu() == false) {
                throw new Exception("MobileAdminMenuEntrySdo - menu admin uniquement");
            }
        }
    }
}
