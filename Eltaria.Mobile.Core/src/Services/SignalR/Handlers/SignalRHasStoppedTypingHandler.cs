/*
 * Deserializes a stopped-typing chat payload and forwards it to the chat message bus. Parse or bus
 * failures are logged rather than thrown, and the method returns an already completed task.
 */
using Newtonsoft.Json;
using Eltaria.DataObject.Push.Payload.Chat;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.Chat;

namespace Eltaria.Mobile.Core.Services.SignalR.Handlers
{
    public class SignalRHasStoppedTypingHandler : SignalRMessageHandler
    {
        public override Task Process(string payload)
        {
            try
            {
                var message = JsonConvert.DeserializeObject<HasStoppedTypingChatMessagePayloadSdo>(payload);

                ChatMessageBus.Instance.HasStoppedTypingReceived(message);
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
            }

            return Task.CompletedTask;
        }
    }
}
