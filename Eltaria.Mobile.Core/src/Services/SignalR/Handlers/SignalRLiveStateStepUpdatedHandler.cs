/*
 * Deserializes a live state step update and publishes it whole as a LiveStateChangedMessage
 * through the app messenger. Any failure while parsing or publishing is logged, and the method
 * returns a completed task.
 */
using Newtonsoft.Json;
using Eltaria.DataObject.Push.Payload;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Messenging.SignalR;

namespace Eltaria.Mobile.Core.Services.SignalR.Handlers
{
    public class SignalRLiveStateStepUpdatedHandler : SignalRMessageHandler
    {
        public override Task Process(string payload)
        {
            try
            {
                var message = JsonConvert.DeserializeObject<LiveStateStepUpdatedPayloadSdo>(payload);
                EltariaMvxMessenger.Instance.Publish(new LiveStateChangedMessage(this, message));
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
            }

            return Task.CompletedTask;
        }
    }
}
