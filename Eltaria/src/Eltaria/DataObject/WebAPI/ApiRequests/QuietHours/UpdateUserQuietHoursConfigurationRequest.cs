/*
 * Wraps one user's quiet hours configuration to save.
 */
using Eltaria.DataObject.QuietHours;

namespace Eltaria.DataObject.WebAPI.ApiRequests.QuietHours
{
    public class UpdateUserQuietHoursConfigurationRequest
    {
        public UserQuietHoursConfigurationSdo Configuration { get; set; }
    }
}
