/*
 * Carries one timezone setting as a string.
 */
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Stats
{
    public class TimezoneSettingRequest
    {
        public string Timezone { get; set; }
    }
}
