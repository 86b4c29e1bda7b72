/*
 * Handles a room-created push by deserializing the payload into a ChatRoomCreatedPayloadSdo and
 * forwarding it to the chat message bus. Exceptions from parsing or the bus call are logged and
 * swallowed, and the returned task is already complete.
 */
using System.Threading.Tasks;
using Eltaria.DataObject.Push.Payload.Chat;
using Eltaria.Mobile.Core.Services.Chat;
using Newtonsoft.Json;
using System;

namespace Eltaria.Mobile.Core.Services.SignalR.Handlers
{
    public class SignalRChatRoomCreatedHandler : SignalRMessageHandler
    {
        public override Task Process(string payload)
        {
            try
            {
                var message = JsonConvert.DeserializeObject<ChatRoomCreatedPayloadSdo>(payload);
                ChatMessageBus.Instance.ChatRoomCreatedMessageReceived(message);
            }
            catch (Exception ex)
            {
                Common.Services.AppLogger.Instance.TrackException(ex);
            }

            return Task.CompletedTask;
        }
    }
}
