/*
 * Controller response carrying a company's quiet hours configuration, null until assigned.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.QuietHours;

namespace Eltaria.DataObject.WebAPI.ApiResponses.QuietHours
{
    public class GetCompanyQuietHoursConfigurationResponse : ControllerResponsePcl
    {
        public CompanyQuietHoursConfigurationSdo Configuration {get; set;}
    }
}
