using System.Collections.Generic;
using System.Text;
using Eltaria.DataObject.WebAPI.ApiRequests.Notifications.Global;

namespace Eltaria.Mobile.Client.EltariaApiClient.Extensions
{
    public static class GlobalNotificationCreateRequestExtension
    {
        /// <summary>
        /// The audience key is written only when AudienceId has a value, and the dates are
        /// concatenated as their string form. isMandatory comes last as "True" or "False".
        /// </summary>
        public static Dictionary<string, string> AsQueryParameters(this CreateGlobalNotificationRequest request)
        {
            var sb = new StringBuilder();
            sb.Append("notificationText=" + request.NotificationText);
            sb.Append("&notificationTitle=" + request.NotificationTitle);
            sb.Append("&startDate=" + request.StartDate);
            sb.Append("&endDate=" + request.EndDate);

            if(request.AudienceId.HasValue)
                sb.Append($"&audianceId=" + request.AudienceId.Value);

            sb.Append("&isMandatory=" + request.IsMandatory);

            var dictionary = new Dictionary<string, string> { { string.Empty, sb.ToString() } };
            return dictionary;
        }
    }
}
