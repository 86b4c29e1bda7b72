using System.Linq;
using Eltaria.DataObject.WebAPI.ApiResponses.QuietHours;

namespace Eltaria.Mobile.Core.Extensions
{
    public static class GetUserQuietHoursConfigurationResponseExtensions
    {
        /// <summary>
        /// The quiet hours entries of the settings show when the user has a configuration and may
        /// change it, or when quiet hours or quiet days are in force for them.
        /// </summary>
        public static bool ShouldDisplayMenuEntry(this GetUserQuietHoursConfigurationResponse response)
        {
            var configuration = response?.Configuration;
            return configuration != null
                   && (configuration.CanUserChangeValues
                       || configuration.AreQuietHoursEnabled
                       || configuration.QuietDays?.Any() == true);
        }
    }
}
