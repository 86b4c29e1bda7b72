/*
 * Returns what an app edit screen needs: the app wrapped with its entity actions, the selectable
 * categories, a boolean enable flag, and the available languages.
 */
using System.Collections.Generic;
using Eltaria.DataObject.Common;
using Eltaria.DataObject.Language;
using Eltaria.DataObject.MyApps.Admin;
using Eltaria.DataObject.PermissionScope;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.MyApps.Admin
{
    public class MyAppEditResponsePcl : ControllerResponsePcl
    {
        public EntityActionsWrapper<MyAppEditSdo> AppEntity { get; set; }
        
        public List<SelectListItemSdo> AvailableCategory { get; set; }
        
        public bool EnableHuawei { get; set; }
        
        public List<LanguageSdo> AvailableLanguages { get; set; }
    }
}
