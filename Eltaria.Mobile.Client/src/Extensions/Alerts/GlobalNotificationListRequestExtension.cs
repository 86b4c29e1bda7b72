/*
 * Turns a global notification list request into "page" and "count" query parameters, each rendered
 * with ToString, for paged requests.
 */
using System.Collections.Generic;
using Eltaria.DataObject.Notifications.Global;

namespace Eltaria.Mobile.Client.Extensions.Alerts
{
    public static class GlobalNotificationListRequestExtension
    {
        public static Dictionary<string, string> AsQueryParameters(this GlobalNotificationListRequest request)
        {
            return new Dictionary<string, string>
            {
                { "page", request.Page.ToString() },
                { "count", request.Count.ToString() },
            };
        }
    }
}
