/*
 * Builds the big-text notification used for every message type other than Conversation. It may
 * first put a vote date into the message text. It then passes a fixed non-muted
 * NotificationPriorityBuilder to BaseNotificationBuilder, plus a header color for campaign
 * payloads.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using AndroidX.Core.App;
using Renlaro.Eltaria.Mobile.Droid.Shared.Push;
using Eltaria.Mobile.EmbeddedResources;
using Xamarin.Essentials;
using NotificationCompat = AndroidX.Core.App.NotificationCompat;
using System;
using Eltaria.Mobile.Common.Services;
using Newtonsoft.Json;
using Eltaria.Notifications.ToastEngine.Core;
using Eltaria.Mobile.Common.Configuration;
using Eltaria.Mobile.Common.Services.ExternalActivation;
using Eltaria.Mobile.Core.Services.ExternalActivation;

namespace Renlaro.Eltaria.Mobile.Droid.Shared.NotificationBuilders
{
    public class DefaultNotificationBuilder : INotificationBuilder
    {
        public Notification Build(NotificationManager notificationManager, Context context, int notifId, string title, string message, 
                        Color color, PendingIntent pendingIntent, ExternalActivationUtils.ToastInfo toastInfo, string payload)
        {
            // The placeholder is replaced only when the message contains it and a payload exists;
            // otherwise the text is shown unchanged.
            if(message.Contains("%%VoteDate%%") && !String.IsNullOrEmpty(payload))
            {
                SmcNotificationPayload parsedPayload = JsonConvert.DeserializeObject<SmcNotificationPayload>(payload);

                try
                {
                    // "g" gives the current culture's short date and short time after conversion
                    // to local time. On failure the exception is logged and the placeholder stays
                    // in the text.
                    message = message.Replace("%%VoteDate%%", parsedPayload.VoteDate.ToLocalTime().ToString("g"));
                }
                catch(Exception ex)
                {
                    AppLogger.Instance.TrackException(ex, null);
                }
            }

            var style = new NotificationCompat.BigTextStyle()
                .BigText(message)
                .SetSummaryText($"{Notifications.DroidNotifViewIn} Post & Moi"); 

            NotificationPriorityBuilder notificationPriorityBuilder = new NotificationPriorityBuilder(false);

            // Detection is a plain substring test on the raw JSON, so any payload mentioning
            // ColorHeader is parsed as a campaign payload. Its color fills the circle behind the
            // large icon.
            if (!String.IsNullOrEmpty(payload) && payload.Contains("ColorHeader"))
            {
                var payloadObject = JsonConvert.DeserializeObject<CampaignNotificationPayload>(payload);
                return BaseNotificationBuilder.GetBuilder(context, title, message, color, style, 
                            notificationPriorityBuilder, pendingIntent, toastInfo?.ToastImage, payloadObject.ColorHeader)
                        .Build().SetSounds();
            }

            return BaseNotificationBuilder.GetBuilder(context, title, message, color, style, notificationPriorityBuilder, 
                    pendingIntent, toastInfo?.ToastImage).Build().SetSounds();
        }

        /// <summary>
        /// Accepts every type except Conversation, so together with ConversationNotificationBuilder
        /// each type matches exactly one builder.
        /// </summary>
        public bool Supports(HubMessageType type)
        {
            return type != HubMessageType.Conversation;
        }
    }
}
