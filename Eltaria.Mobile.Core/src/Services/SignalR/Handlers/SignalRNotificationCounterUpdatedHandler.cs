/*
 * Keeps the app's stored badge counts in step with counter pushes from the server. Process picks
 * the classic-notification path or the chat path from the channel type. Each path reads the stored
 * badge, applies the payload either as a delta (Update) or as an absolute value (Count), and
 * writes the result back. It then notifies the SignalR message bus only when the counter belongs
 * to the current company. A payload type that is neither leaves the store untouched but still
 * publishes the value that was read.
 */
using Newtonsoft.Json;
using Eltaria.DataObject.Notifications;
using Eltaria.DataObject.Push.Payload;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Core.Services.SignalR.Models;
using Eltaria.Mobile.Core.SignalRMessageBus;

namespace Eltaria.Mobile.Core.Services.SignalR.Handlers
{
    public class SignalRNotificationCounterUpdatedHandler : SignalRMessageHandler
    {
        public override Task Process(string payload)
        {
            try
            {
                var message = JsonConvert.DeserializeObject<NotificationCounterPayloadSdo>(payload);

                // Any channel type other than Classic takes the chat path.
                if (message.NotificationChannelType == NotificationChannelTypeSdo.Classic)
                {
                    // Exceptions thrown while a helper runs synchronously are caught below, but a
                    // fault in the task it returns reaches the caller instead.
                    return HandleClassicNotificationCounter(message);
                }

                return HandleChatNotificationCounter(message);
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
            }

            return Task.CompletedTask;
        }

        private Task HandleClassicNotificationCounter(NotificationCounterPayloadSdo message)
        {
            var count = XService.Instance.BadgeIconClient.GetNotificationBadgeValue(message.CompanyId);

            // Update adds the payload value to the stored badge: a stored 3 with Value 2 is saved
            // as 5.
            if (message.PayloadType == PayloadType.Update)
            {
                count += message.Value;
                XService.Instance.BadgeIconClient.SetNotificationBadgeValue(message.CompanyId, count);
            }
            else if (message.PayloadType == PayloadType.Count)
            {
                count = message.Value;

                // An absolute zero clears the badge instead of storing 0.
                if (count == default)
                {
                    XService.Instance.BadgeIconClient.ResetNotificationBadge(message.CompanyId);
                }
                else
                {
                    XService.Instance.BadgeIconClient.SetNotificationBadgeValue(message.CompanyId, count);
                }
            }

            // A counter for another company changes only its stored badge; the bus is not told.
            if (message.CompanyId == EltariaApp.Instance.CurrentCompany.Id)
            {
                SignalRMessageBus.SignalRMessageBus.Instance.NotificationCounterMessageReceived(new SignalRNotificationCounterUpdated(EltariaApp.Instance.CurrentCompany.Id, count));
            }

            // The classic path ends by resuming the notification service and hands back that task.
            return NotificationService.Instance.Resume();
        }

        private Task HandleChatNotificationCounter(NotificationCounterPayloadSdo message)
        {
            // Chat badges are stored per company and room, with the same Update and Count rules as
            // the classic path.
            var count = XService.Instance.BadgeIconClient.GetRoomBadgeValue(message.CompanyId, message.RoomId);

            if (message.PayloadType == PayloadType.Update)
            {
                count += message.Value;
                XService.Instance.BadgeIconClient.SetRoomBadgeValue(message.CompanyId, message.RoomId, count);
            }
            else if (message.PayloadType == PayloadType.Count)
            {
                count = message.Value;

                if (count == default)
                {
                    XService.Instance.BadgeIconClient.ResetRoomBadge(message.CompanyId, message.RoomId);
                }
                else
                {
                    XService.Instance.BadgeIconClient.SetRoomBadgeValue(message.CompanyId, message.RoomId, count);
                }
            }

            if (message.CompanyId == EltariaApp.Instance.CurrentCompany.Id)
            {
                // Read after the room badge has been written above. The room count and the
                // company-wide chat total go out as two separate bus messages.
                var totalCount = XService.Instance.BadgeIconClient.GetChatBadgeValue(message.CompanyId);

                SignalRMessageBus.SignalRMessageBus.Instance.ChatRoomCounterMessageReceived(new SignalRChatRoomCounterUpdated(message.RoomId, count));
                SignalRMessageBus.SignalRMessageBus.Instance.ChatCounterMessageReceived(new SignalRChatCounterUpdated(message.CompanyId, totalCount));
            }

            return Task.CompletedTask;
        }
    }
}
