/*
 * Deserializes a new comment payload and publishes it whole inside a CommentReceivedMessage
 * through the app messenger, so subscribers get every payload field. Parse or publish failures are
 * logged, and a completed task is returned.
 */
using Newtonsoft.Json;
using Eltaria.DataObject.Push.Payload;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Messenging.SignalR;

namespace Eltaria.Mobile.Core.Services.SignalR.Handlers
{
    public class SignalRCommentReceivedHandler : SignalRMessageHandler
    {
        public override Task Process(string payload)
        {
            try
            {
                var message = JsonConvert.DeserializeObject<CommentPayloadSdo>(payload);
                EltariaMvxMessenger.Instance.Publish(new CommentReceivedMessage(this, message));
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
            }

            return Task.CompletedTask;
        }
    }
}
