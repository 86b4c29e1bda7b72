/*
 * Controller response carrying a user's quiet hours configuration, null until assigned.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.QuietHours;

namespace Eltaria.DataObject.WebAPI.ApiResponses.QuietHours
{
    public class GetUserQuietHoursConfigurationResponse : ControllerResponsePcl
    {
        public UserQuietHoursConfigurationSdo Configuration {get; set;}
    }
}
