/*
 * Deserializes a comment deletion payload and publishes a CommentDeletedMessage carrying only the
 * comment id through the app messenger. Failures, including a null result from a JSON null
 * payload, are logged instead of thrown.
 */
using Newtonsoft.Json;
using Eltaria.DataObject.Push.Payload;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Messenging.SignalR;

namespace Eltaria.Mobile.Core.Services.SignalR.Handlers
{
    public class SignalRCommentDeletedHandler : SignalRMessageHandler
    {
        public override Task Process(string payload)
        {
            try
            {
                var message = JsonConvert.DeserializeObject<CommentDeletedPayloadSdo>(payload);
                EltariaMvxMessenger.Instance.Publish(new CommentDeletedMessage(this, message.Id));
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
            }

            return Task.CompletedTask;
        }
    }
}
