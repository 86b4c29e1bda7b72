/*
 * Handles the server's confirmation of a chat message. Cached plaintext and metadata are moved
 * from the acknowledgment id to the message's own id, and then the confirmation is published on
 * the chat message bus. Exceptions are logged and swallowed, and the task completes synchronously.
 */
using System.Threading.Tasks;
using Eltaria.DataObject.Push.Payload.Chat;
using Eltaria.Mobile.Core.Services.Chat;
using Newtonsoft.Json;
using System;
using Eltaria.Mobile.Core.Services.SignalProtocol;

namespace Eltaria.Mobile.Core.Services.SignalR.Handlers
{
    public class SignalRChatMessageConfirmedHandler : SignalRMessageHandler
    {
        public override Task Process(string payload)
        {
            try
            {
                System.Console.WriteLine("SignalR Chat - MessageConfirmed");

                var message = JsonConvert.DeserializeObject<ChatMessageConfirmedPayloadSdo>(payload);

                //Transfer decrypted to confirmed event
                var decryptedMessage = SignalProtocolService.Instance.GetDecryptedMessage(message.AcknowledgmentId);
                // Both old entries are read before anything is moved.
                var decrMetadata = SignalProtocolService.Instance.GetDecryptedMetadata(message.AcknowledgmentId);

                // Entries are moved only when nothing is cached under message.Id yet, so an
                // existing entry there is never overwritten. Message and metadata move
                // independently, and each old key is removed only after its value is saved under
                // the new id.
                if (string.IsNullOrEmpty(SignalProtocolService.Instance.GetDecryptedMessage(message.Id)))
                {
                    if (decryptedMessage != null)
                    {
                        SignalProtocolService.Instance.SaveDecryptedMessage(message.Id, decryptedMessage);
                        SignalProtocolService.Instance.RemoveDecryptedMessage(message.AcknowledgmentId);
                    }

                    if (decrMetadata != null)
                    {
                        SignalProtocolService.Instance.SaveDecryptedMetadata(message.Id, decrMetadata);
                        SignalProtocolService.Instance.RemoveDecryptedMetadata(message.AcknowledgmentId);
                    }
                }

                // This is published even when nothing was moved, so subscribers see every
                // confirmation.
                ChatMessageBus.Instance.ChatMessageConfirmed(message);
            }
            catch (Exception ex)
            {
                Common.Services.AppLogger.Instance.TrackException(ex);
            }

            return Task.CompletedTask;
        }
    }
}
