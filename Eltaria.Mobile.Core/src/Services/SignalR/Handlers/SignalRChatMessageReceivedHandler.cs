/*
 * Turns a SignalR payload into a chat message, decrypts any parts that are not clear text through
 * the injected SignalRService, and publishes the result on the shared ChatMessageBus.
 * Deserialization runs outside the try block, so malformed JSON faults the returned task instead
 * of being logged.
 */
using System.Threading.Tasks;
using Eltaria.DataObject.Push.Payload.Chat;
using Eltaria.Mobile.Core.Services.Chat;
using Newtonsoft.Json;
using Eltaria.DataObject.Chat;
using System;

namespace Eltaria.Mobile.Core.Services.SignalR.Handlers
{
    /// <summary>
    /// Decrypts one message and publishes it. The embedded OriginalMessage is decrypted before the
    /// message itself.
    /// </summary>
    public class SignalRChatMessageReceivedHandler : SignalRMessageHandler
    {
        SignalRService _signalRService;

        public SignalRChatMessageReceivedHandler(SignalRService signalRService)
        {
            _signalRService = signalRService;
        }
        public override async Task Process(string payload)
        {
            var message = JsonConvert.DeserializeObject<ChatMessagePayloadSdo>(payload);

            try
            {
                Console.WriteLine("SignalR Chat - MessageReceived");

                // A null OriginalMessage or one of another type skips this block, and a clear-text
                // original is left as it arrived.
                if (message.OriginalMessage is ChatMessagePayloadSdo originalMessage && originalMessage.EncryptionType != ChatMessageEncryptionTypeSdo.ClearText)
                {
                    // Text and metadata are decrypted by separate awaited calls, the text first.
                    originalMessage.Message = await _signalRService.Decrypt(originalMessage);
                    originalMessage.Metadata = await _signalRService.DecryptMetadata(originalMessage);
                }

                // If either decryption throws, the message is never published; the exception is
                // only logged and the task still completes.
                if (message.EncryptionType != ChatMessageEncryptionTypeSdo.ClearText)
                {
                    message.Message = await _signalRService.Decrypt(message);
                    message.Metadata = await _signalRService.DecryptMetadata(message);
                }

                // Clear-text messages reach here unchanged.
                ChatMessageBus.Instance.ChatMessageReceived(message);
            }
            catch (Exception ex)
            {
                // A null deserialization result also lands here, since the access to
                // message.OriginalMessage throws inside the try.
                Common.Services.AppLogger.Instance.TrackException(ex);
            }
        }
    }
}
