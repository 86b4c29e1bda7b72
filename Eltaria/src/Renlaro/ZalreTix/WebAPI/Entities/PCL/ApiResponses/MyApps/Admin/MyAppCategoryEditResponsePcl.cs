/*
 * Returns the data for editing an app category: its Guid, the editable category entity and the
 * list of available languages.
 */
using System;
using System.Collections.Generic;
using Eltaria.DataObject.Language;
using Eltaria.DataObject.MyApps.Admin;


namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.MyApps.Admin
{
    public class MyAppCategoryEditResponsePcl : ControllerResponsePcl
    {
        public Guid CategoryId { get; set; }
        
        public MyAppCategoryEditSdo AppCategoryEntity { get; set; }
        
        public List<LanguageSdo> AvailableLanguages { get; set; }
    }
}
