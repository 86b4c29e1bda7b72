/*
 * Deserializes the payload sent when a user leaves a chat room and hands it to the chat message
 * bus. Failures in parsing or forwarding are logged, and a completed task is returned either way.
 */
using Newtonsoft.Json;
using Eltaria.DataObject.Push.Payload.Chat;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.Chat;

namespace Eltaria.Mobile.Core.Services.SignalR.Handlers
{
    public class SignalRChatUserLeftRoomHandler : SignalRMessageHandler
    {
        public override Task Process(string payload)
        {
            try
            {
                var message = JsonConvert.DeserializeObject<ChatRoomDisconnectedUserPayloadSdo>(payload);

                ChatMessageBus.Instance.ChatUserLeftReceived(message);
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
            }

            return Task.CompletedTask;
        }
    }
}
