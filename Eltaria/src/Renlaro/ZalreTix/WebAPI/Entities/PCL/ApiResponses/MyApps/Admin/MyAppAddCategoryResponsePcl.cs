/*
 * Returns the Guid of an app category together with the list of available languages.
 */
using System;
using System.Collections.Generic;
using Eltaria.DataObject.Language;
using Eltaria.DataObject.MyApps.Admin;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.MyApps.Admin
{
    public class MyAppAddCategoryResponsePcl : ControllerResponsePcl
    {
        public Guid CategoryId { get; set; }

        public List<LanguageSdo> AvailableLanguages { get; set; }
    }
}
