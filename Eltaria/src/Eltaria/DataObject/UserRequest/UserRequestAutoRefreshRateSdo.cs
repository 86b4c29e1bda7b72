/*
 * Refresh intervals in milliseconds: OneMinute is 1*60*1000 = 60000, ThirtyMinutes is 1800000, and
 * None is 0.
 */
namespace Eltaria.DataObject.UserRequest
{
    public enum UserRequestAutoRefreshRateSdo
    {
        None = 0,
        OneMinute = 1*60* 1000,
        FiveMinutes = 5 * 60 * 1000,
        FifteenMinutes = 15 * 60 * 1000,
        ThirtyMinutes = 30 * 60 * 1000
    }
}
