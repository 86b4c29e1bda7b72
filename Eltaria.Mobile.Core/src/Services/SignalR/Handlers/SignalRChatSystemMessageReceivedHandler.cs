/*
 * Deserializes a chat system message payload from JSON and passes it to the chat message bus. A
 * parse or bus failure is logged instead of thrown, so the caller always gets a completed task.
 */
using Newtonsoft.Json;
using Eltaria.DataObject.Push.Payload.Chat;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.Chat;

namespace Eltaria.Mobile.Core.Services.SignalR.Handlers
{
    public class SignalRChatSystemMessageReceivedHandler : SignalRMessageHandler
    {
        public override Task Process(string payload)
        {
            try
            {
                var message = JsonConvert.DeserializeObject<ChatSystemMessagePayloadSdo>(payload);

                ChatMessageBus.Instance.ChatSystemMessageReceived(message);
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
            }

            return Task.CompletedTask;
        }
    }
}
