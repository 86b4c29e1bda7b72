/*
 * Builds chat notifications in messaging style and merges each new message into the conversation
 * notification already shown under the same id. It rebuilds the message list in timestamp order.
 * When messages arrive in quick succession, it picks the silent channel and low priority through
 * NotificationPriorityBuilder before handing the style to BaseNotificationBuilder.
 */
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Media;
using Android.OS;
using AndroidX.Core.App;
using AndroidX.Core.Graphics.Drawable;
using Android.Service.Notification;
using System;
using Renlaro.Eltaria.Mobile.Droid.Shared.Push;
using Newtonsoft.Json;
using Eltaria.Mobile.Common.Configuration;
using Eltaria.Mobile.Common.Services.ExternalActivation;
using NotificationCompat = AndroidX.Core.App.NotificationCompat;
using Person = AndroidX.Core.App.Person;
using IconCompat = AndroidX.Core.Graphics.Drawable.IconCompat;
using Eltaria.Notifications.ToastEngine.Core;
using Eltaria.Mobile.Core.Services.ExternalActivation;

namespace Renlaro.Eltaria.Mobile.Droid.Shared.NotificationBuilders
{
    public class ConversationNotificationBuilder : INotificationBuilder
    {
        public Notification Build(NotificationManager notificationManager, Context context, int notifId, string title, string message,
                Color color, PendingIntent pendingIntent, ExternalActivationUtils.ToastInfo toastInfo, string payload)
        {
            var isMessageShort = false;
            var payloadObject = JsonConvert.DeserializeObject<ConversationPayload>(payload);

            NotificationCompat.MessagingStyle messagingStyle = null;

            // me is built from the sender's picture and name, and it serves both as the style's
            // user and as the author of the new message.
            var me = new Person.Builder()
                .SetIcon(IconCompat.CreateWithBitmap(payloadObject.SenderProfilePicture.GetLargeIcon(context)))
                .SetName(payloadObject.SenderFullname)
                .Build();

            // Active notifications are matched by id only, so any earlier notification posted with
            // the same notifid hash counts as this conversation.
            var existNotification = notificationManager.GetActiveNotifications()
                                        .FirstOrDefault(n => n.Id == notifId);

            // The timestamp is stored in .NET ticks (100 ns units), which is why the delays below
            // are tick counts compared against DateTime.UtcNow.Ticks.
            var newMessage = new NotificationCompat.MessagingStyle.Message(payloadObject.Message, payloadObject.MessageDate.Ticks, me);

            if (existNotification != null)
            {
                messagingStyle = NotificationCompat.MessagingStyle.ExtractMessagingStyleFromNotification(existNotification.Notification);

                // Old Messages + New message =  All messages
                var messages = messagingStyle.Messages.OrderBy(m => m.Timestamp).ToList();

                // Mute the notification when messages follow each other too quickly
                var messagesCount = messages.Count();
                var lastMessageTimestamp = messages.Max(m => m.Timestamp);
                // The thresholds are 5 s for 8 or more earlier messages, 3 s for 5 to 7, and 2 s
                // otherwise. For example, with 6 messages and the last one 1 s old, 10,000,000
                // ticks is below 30,000,000, so the new notification goes out muted.
                var minimumDelay = messagesCount >= 8 ? 50000000 : messagesCount >= 5 ? 30000000 : 20000000;
                if (DateTime.UtcNow.Ticks - lastMessageTimestamp < minimumDelay)
                {
                    isMessageShort = true;
                }

                // Add all to a new style to be sorted (Android doesnt save the new messages sorted by Date)
                messagingStyle = new NotificationCompat.MessagingStyle(me);
                // The new message is appended and the whole list is re-sorted, so its position
                // follows its own date rather than the order it arrived in.
                messages.Add(newMessage);

                foreach (var item in messages.OrderBy(m => m.Timestamp))
                {
                    messagingStyle.AddMessage(item);
                }
            }
            else
            {
                // First message on a new conversation
                messagingStyle = new NotificationCompat.MessagingStyle(me).AddMessage(newMessage);
            }

            // Only a named conversation gets a title and the group flag; without a name, both stay
            // unset.
            if(!string.IsNullOrEmpty(payloadObject.ConversationName))
            {
                messagingStyle.SetConversationTitle(payloadObject.ConversationName);
                messagingStyle.SetGroupConversation(true);
            }

            // The conversation picture is preferred as the large icon, falling back to the toast
            // image from the activation data, which may itself be null.
            return BaseNotificationBuilder.GetBuilder(context, title, message, color, messagingStyle, new NotificationPriorityBuilder(isMessageShort), pendingIntent, string.IsNullOrEmpty(payloadObject.ConversationPicture) ? toastInfo?.ToastImage : payloadObject.ConversationPicture)
                    .Build().SetSounds();
        }

        public bool Supports(HubMessageType type)
        {
            return type == HubMessageType.Conversation;
        }
    }
}
