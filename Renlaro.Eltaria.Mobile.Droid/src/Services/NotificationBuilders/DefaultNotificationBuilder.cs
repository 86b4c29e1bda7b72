/*
 * Builds every non-conversation notification as expandable big text with a fixed summary line.
 * Before building, it fills a vote-date placeholder from the payload. When the payload mentions
 * ColorHeader, it tints the large icon with that campaign color. Both paths are unmuted and end
 * with SetSounds.
 */
using System;
using Android.Content;
using Android.App;
using AndroidX.Core.App;
using Android.Graphics;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Eltaria.Mobile.Core.Services.ExternalActivation;
using Firebase.Messaging;
using Eltaria.Mobile.EmbeddedResources;
using Eltaria.Notifications.ToastEngine.Core;
using Newtonsoft.Json;
using Eltaria.Mobile.Common.Services;

namespace Renlaro.Eltaria.Mobile.Droid.Services.NotificationBuilders
{
    internal class DefaultNotificationBuilder : INotificationBuilder
    {
        public Notification Build(NotificationManager notificationManager, Context context, int notifId, string title, string message, Color color, PendingIntent pendingIntent, ExternalActivationUtils.ToastInfo toastInfo, string payload)
        {
            // Replace the %%VoteDate%% placeholder with the vote end date
            if (message.Contains("%%VoteDate%%"))
            {
                var smcPayload = JsonConvert.DeserializeObject<SmcNotificationPayload>(payload);
                try
                {
                    // The date is shown in local time with the current culture's general short
                    // pattern "g", a short date followed by a short time. A failure is logged and
                    // leaves the placeholder text unchanged.
                    message = message.Replace("%%VoteDate%%", $"{smcPayload.VoteDate.ToLocalTime():g}");
                }
                catch (Exception ex)
                {
                    AppLogger.Instance.TrackException(ex);
                }
            }
            var bigTextStyle = new NotificationCompat.BigTextStyle()
                .BigText(message)
                .SetSummaryText($"{Notifications.DroidNotifViewIn} Red. by Veltalix");


           // A plain substring test on the raw JSON selects the campaign path. ColorHeader then
           // goes to GetLargeIcon, where an unparsable color falls back to the plain avatar.
           if (payload != null && payload.Contains("ColorHeader"))
           {
                var campaignPayload = JsonConvert.DeserializeObject<CampaignNotificationPayload>(payload);
                return BaseNotificationBuilder.GetBuilder(context, title, message, color, bigTextStyle, new NotificationPriorityBuilder(mute: false), pendingIntent, 
                      toastImage: toastInfo?.ToastImage, campaignPayload.ColorHeader).Build().SetSounds();
          }
                

            // Build notification
            return BaseNotificationBuilder.GetBuilder(context, title, message, color, bigTextStyle, new NotificationPriorityBuilder(mute: false), pendingIntent, 
                  toastImage: toastInfo?.ToastImage).Build().SetSounds();    // ici c'est pour toutes les notifications

        }

        /// <summary>
        /// Complement of ConversationNotificationBuilder.Supports, so this builder takes every
        /// other message type.
        /// </summary>
        public bool Supports(HubMessageType type) => type != HubMessageType.Conversation;
    }
}
