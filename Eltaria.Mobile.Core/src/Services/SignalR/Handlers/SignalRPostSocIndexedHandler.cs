/*
 * Deserializes a post indexing payload and forwards it to the general message bus. Parse or bus
 * failures are logged rather than thrown, and a completed task is returned.
 */
using Newtonsoft.Json;
using Eltaria.DataObject.Push.Payload;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.MessageBus;

namespace Eltaria.Mobile.Core.Services.SignalR.Handlers
{
    public class SignalRPostSocIndexedHandler : SignalRMessageHandler
    {
        public override Task Process(string payload)
        {
            try
            {
                var message = JsonConvert.DeserializeObject<PostSocIndexedPayloadSdo>(payload);

                MessageBus.MessageBus.Instance.PostSocIndexed(message);
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
            }

            return Task.CompletedTask;
        }
    }
}
