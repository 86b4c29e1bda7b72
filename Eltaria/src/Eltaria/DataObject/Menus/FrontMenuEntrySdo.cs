/*
 * A web menu entry limited to front ids: the base stores id and hash first, then this throws
 * unless the MenuIdSdo name starts with Front.
 */
using System;
using Eltaria.DataObject.ApiClients;

namespace Eltaria.DataObject.Menus {
    public class FrontMenuEntrySdo : WebMenuEntrySdo {
        public FrontMenuEntrySdo(MenuIdSdo menuId,string hash) : base(menuId,hash) {
            if(menuId.IsFrontMenu() == false) {
                throw new Exception("FrontMenuEntrySdo - menu front uniquement");
            }
        }
    }
}
