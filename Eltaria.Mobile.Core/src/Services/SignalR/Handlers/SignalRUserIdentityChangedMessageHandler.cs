/*
 * When a user's identity changes, deletes the stored encrypted session for that user at device id
 * 1 and removes the saved identity. With no try block, any exception reaches the caller.
 */
using libsignal;
using Newtonsoft.Json;
using Eltaria.DataObject.Push.Payload.Chat;
using Eltaria.Mobile.Core.Services.SignalProtocol;

namespace Eltaria.Mobile.Core.Services.SignalR.Handlers
{
    public class SignalRUserIdentityChangedMessageHandler : SignalRMessageHandler
    {
        public override Task Process(string payload)
        {
            var res = JsonConvert.DeserializeObject<UserIdentityChangedPayloadSdo>(payload);

            SignalProtocolService.Instance.DeleteSession(new SignalProtocolAddress(res.ChangingIdentityUserId.ToString(), 1));
            SignalProtocolService.Instance.RemoveIdentity(res.ChangingIdentityUserId);

            return Task.CompletedTask;
        }
    }
}
