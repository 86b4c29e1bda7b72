/*
 * A mobile menu entry limited to front ids: after the base stores MenuId, this throws unless the
 * MobileMenuIdSdo name starts with MobileFront.
 */
using System;
using Eltaria.DataObject.ApiClients;

namespace Eltaria.DataObject.Menus {
    public class MobileFrontMenuEntrySdo : MobileMenuEntrySdo {
        public MobileFrontMenuEntrySdo(MobileMenuIdSdo menuId) : base(menuId) {
            if (menuId.IsFrontMenu() == false) {
                throw new Exception("MobileFrontMenuEntrySdo - menu front uniquement");
            }
        }
    }
}
