using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Eltaria.DataObject.WebAPI.ApiRequests.Notifications.Global;

namespace Eltaria.Mobile.Client.EltariaApiClient.Extensions
{
    public static class GlobalNotificationCreateRequestExtension
    {
        /// <summary>
        /// The audience key is written only when AudienceId has a value, and the dates are
        /// concatenated as their invariant string form. isMandatory comes last as "True" or "False".
        /// </summary>
        public static Dictionary<string, string> AsQueryParameters(this CreateGlobalNotificationRequest request)
        {
            var sb = new StringBuilder();
            sb.Append("notificationText=" + Uri.EscapeDataString(request.NotificationText ?? string.Empty));
            sb.Append("&notificationTitle=" + Uri.EscapeDataString(request.NotificationTitle ?? string.Empty));
            sb.Append("&startDate=" + Uri.EscapeDataString(Convert.ToString(request.StartDate, CultureInfo.InvariantCulture) ?? string.Empty));
            sb.Append("&endDate=" + Uri.EscapeDataString(Convert.ToString(request.EndDate, CultureInfo.InvariantCulture) ?? string.Empty));

            if(request.AudienceId.HasValue)
                sb.Append($"&audianceId=" + request.AudienceId.Value);

            sb.Append("&isMandatory=" + request.IsMandatory);

            var dictionary = new Dictionary<string, string> { { string.Empty, sb.ToString() } };
            return dictionary;
        }
    }
}
