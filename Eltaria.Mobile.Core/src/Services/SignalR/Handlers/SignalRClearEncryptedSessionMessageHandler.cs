/*
 * Parses a payload that lists other users and, for each one, deletes the stored encrypted session
 * and removes the saved identity. Unlike the logging handlers, this one has no try block, so
 * exceptions reach the caller.
 */
using libsignal;
using Newtonsoft.Json;
using Eltaria.DataObject.Push.Payload.Chat;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.Services.SignalProtocol;

namespace Eltaria.Mobile.Core.Services.SignalR.Handlers
{
    public class SignalRClearEncryptedSessionMessageHandler : SignalRMessageHandler
    {
        public override Task Process(string payload)
        {
            var res = JsonConvert.DeserializeObject<ClearEncryptedSessionPayloadSdo>(payload);

            foreach (var item in res.OtherUserIds.Safe())
            {
                // Sessions are addressed by the user id as text with device id 1.
                SignalProtocolService.Instance.DeleteSession(new SignalProtocolAddress(item.ToString(), 1));
                SignalProtocolService.Instance.RemoveIdentity(item);
            }

            return Task.CompletedTask;
        }
    }
}
