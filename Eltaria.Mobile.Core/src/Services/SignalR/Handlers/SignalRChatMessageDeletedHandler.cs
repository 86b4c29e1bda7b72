/*
 * Handles a chat-message-deleted push. The payload is deserialized, any cached plaintext for that
 * message id is dropped, and the deletion is published on the chat message bus. Exceptions are
 * logged and swallowed.
 */
using System.Threading.Tasks;
using Eltaria.DataObject.Push.Payload.Chat;
using Eltaria.Mobile.Core.Services.Chat;
using Newtonsoft.Json;
using System;
using Eltaria.Mobile.Core.Services.SignalProtocol;

namespace Eltaria.Mobile.Core.Services.SignalR.Handlers
{
    public class SignalRChatMessageDeletedHandler : SignalRMessageHandler
    {
        public override Task Process(string payload)
        {
            try
            {
                System.Console.WriteLine("SignalR Chat - MessageDeleted");

                var message = JsonConvert.DeserializeObject<ChatMessageDeletedPayloadSdo>(payload);

                // The cache entry is removed only when a lookup finds one, but the bus is notified
                // either way.
                if (SignalProtocolService.Instance.GetDecryptedMessage(message.Id) != null)
                {
                    SignalProtocolService.Instance.RemoveDecryptedMessage(message.Id);
                }

                ChatMessageBus.Instance.ChatMessageDeleted(message);
            }
            catch (Exception ex)
            {
                Common.Services.AppLogger.Instance.TrackException(ex);
            }

            return Task.CompletedTask;
        }
    }
}
