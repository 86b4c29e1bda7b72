/*
 * Deserializes a new-challenge payload and forwards it to the challenge message bus. Parse or bus
 * failures are logged rather than thrown, and the method returns an already completed task.
 */
using Newtonsoft.Json;
using Eltaria.DataObject.Push.Payload;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.ChallengeMessageBus;

namespace Eltaria.Mobile.Core.Services.SignalR.Handlers
{
    public class SignalRNewChallengeAvailableHandler : SignalRMessageHandler
    {
        public override Task Process(string payload)
        {
            try
            {
                var message = JsonConvert.DeserializeObject<NewChallengeAvailablePayloadSdo>(payload);

                ChallengeMessageBus.ChallengeMessageBus.Instance.NewChallengeAvailableMessageReceived(message);
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
            }

            return Task.CompletedTask;
        }
    }
}
