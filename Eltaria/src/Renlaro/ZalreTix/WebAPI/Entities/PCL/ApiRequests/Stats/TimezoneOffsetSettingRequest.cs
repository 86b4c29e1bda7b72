/*
 * Request body carrying a single integer time zone offset setting.
 */
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Stats
{
    public class TimezoneOffsetSettingRequest
    {
        public int OffsetTimezone { get; set; }
    }
}
