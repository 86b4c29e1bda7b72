/*
 * Three values, numbered implicitly: All is 0, HasRead 1, HasNotRead 2.
 */
namespace Eltaria.DataObject.WebAPI.ApiRequests.Notifications.Global
{
    public enum GlobalNotificationHasReadFilterType
    {
        All, HasRead, HasNotRead
    }
}
