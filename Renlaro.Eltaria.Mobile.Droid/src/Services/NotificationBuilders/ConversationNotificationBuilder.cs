/*
 * Builds chat notifications that accumulate messages. The payload JSON supplies the sender, text,
 * time and an optional conversation name and picture, and the new message is merged into any
 * active notification with the same id. When earlier messages exist, the time since the newest one
 * decides whether this update is muted, using a window that widens as the thread grows. The result
 * passes through BaseNotificationBuilder and SetSounds like other notifications.
 */
using System;
using System.Linq;
using AndroidX.Core.App;
using AndroidX.Core.Graphics.Drawable;
using Eltaria.Mobile.Core.Services.ExternalActivation;
using Android.Service.Notification;
using Android.Views;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Firebase.Messaging;
using Eltaria.Mobile.EmbeddedResources;
using Eltaria.Notifications.ToastEngine.Core;
using Newtonsoft.Json;
using Eltaria.Mobile.Common.Services;
using static AndroidX.Core.App.NotificationCompat;

namespace Renlaro.Eltaria.Mobile.Droid.Services.NotificationBuilders
{
    internal class ConversationNotificationBuilder : INotificationBuilder
    {
        public Android.App.Notification Build(Android.App.NotificationManager notificationManager, Android.Content.Context context, int notifId, string title, string message, Android.Graphics.Color color, Android.App.PendingIntent pendingIntent, ExternalActivationUtils.ToastInfo toastInfo, string payload)
        {
            bool muted = false;

            // Deserialization errors are not caught here; they reach SendNotification, which logs
            // them and shows no notification.
            var conversationPayload = JsonConvert.DeserializeObject<ConversationPayload>(payload);

            MessagingStyle messagingStyle = null;


            // Create user
            var senderPerson = new Person.Builder()
               .SetIcon(IconCompat.CreateWithBitmap(conversationPayload.SenderProfilePicture.GetLargeIcon(context)))
               .SetName(conversationPayload.SenderFullname)
               .Build();


            // Verify if exists a notification with the same id to add other messages
            var alreadyExistsNotif = notificationManager.GetActiveNotifications().FirstOrDefault(n => n.Id == notifId);


            // Create new message
            var newMessage = new MessagingStyle.Message(conversationPayload.Message, conversationPayload.MessageDate.Ticks, senderPerson);

            // The active notification's messaging style is read back and then rebuilt instead of
            // modified, so the new message joins the history in timestamp order.
            if (alreadyExistsNotif != null)
            {

                // Get previous messages
                messagingStyle = MessagingStyle.ExtractMessagingStyleFromNotification(alreadyExistsNotif.Notification);
                var previousMessages = messagingStyle.Messages.OrderBy(m => m.Timestamp).ToList();

                // Calculate time interval
                int messagesCount = previousMessages.Count();
                var latestTime = previousMessages.Max(m => m.Timestamp);
                // Mute window in ticks by history size: 8 or more messages give 50,000,000, 5 to 7
                // give 30,000,000 and fewer give 20,000,000. At 10,000,000 DateTime ticks per
                // second that is 5, 3 or 2 seconds. Example: with 6 earlier messages, the newest
                // stamped 1 second ago, the 10,000,000-tick gap is under 30,000,000, so this
                // update is muted.
                int interval = (messagesCount >= 8) ? 50000000 : ((messagesCount >= 5) ? 30000000 : 20000000);

                // Do not sound the device when the notification has been sent/updated in less than time interval
                if (DateTime.UtcNow.Ticks - latestTime < interval)
                {
                    muted = true;
                }


                // Create messaging style with this new message and previous messages
                messagingStyle = new MessagingStyle(senderPerson);

                // The new message is added before sorting, so it takes its timestamp position even
                // when it is older than some earlier messages.
                previousMessages.Add(newMessage);
                foreach (var message2 in previousMessages.OrderBy(m => m.Timestamp))
                {
                    messagingStyle.AddMessage(message2);
                }
            }
            else
            {
                // Create messaging style with only this message
                messagingStyle = (new MessagingStyle(senderPerson)).AddMessage(newMessage);
            }


            // A conversation name sets the title and marks the style as a group conversation. The
            // large icon uses ConversationPicture when set, otherwise the push's ToastImage.
            if (!string.IsNullOrEmpty(conversationPayload.ConversationName))
            {
                messagingStyle.SetConversationTitle(conversationPayload.ConversationName);
                messagingStyle.SetGroupConversation(true);
            }

            // Build notification
            var notif = BaseNotificationBuilder.GetBuilder(context, title, message, color, messagingStyle,
                new NotificationPriorityBuilder(muted), pendingIntent, toastImage: string.IsNullOrEmpty(conversationPayload.ConversationPicture) ? toastInfo?.ToastImage : conversationPayload.ConversationPicture).Build();


            // Muting acts through the silent channel and low priority chosen by
            // NotificationPriorityBuilder; SetSounds still sets the default sound and vibration
            // flags on the result.
            return notif.SetSounds();
        }

        public bool Supports(HubMessageType type) => type == HubMessageType.Conversation;
    }
}
