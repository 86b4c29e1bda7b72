/*
 * Controller response for leads settings. It carries sequences of available site and form strings,
 * plus the settings themselves as LeadsSettingsSdo items.
 */
using System.Collections.Generic;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.Leads;

namespace Eltaria.DataObject.WebAPI.ApiResponses.Leads
{
    public class LeadsSettingsResponse : ControllerResponsePcl
    {
        public IEnumerable<string> AvailableSites { get; set; }  
        public IEnumerable<string> AvailableForms { get; set; }  
        public IEnumerable<LeadsSettingsSdo > Settings { get; set; }
    }
}
