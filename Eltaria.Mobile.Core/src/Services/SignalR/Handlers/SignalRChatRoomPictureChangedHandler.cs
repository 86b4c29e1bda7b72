/*
 * Deserializes a chat room picture change payload from JSON and forwards it to the chat message
 * bus. Any failure, in parsing or in the bus call, is logged rather than thrown, and the returned
 * task is already complete.
 */
using Newtonsoft.Json;
using Eltaria.DataObject.Push.Payload.Chat;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.Chat;

namespace Eltaria.Mobile.Core.Services.SignalR.Handlers
{
    public class SignalRChatRoomPictureChangedHandler : SignalRMessageHandler
    {
        public override Task Process(string payload)
        {
            try
            {
                var message = JsonConvert.DeserializeObject<ChatRoomPictureChangedPayloadSdo>(payload);

                ChatMessageBus.Instance.ChatRoomPictureChangedMessageReceived(message);
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
            }

            return Task.CompletedTask;
        }
    }
}
