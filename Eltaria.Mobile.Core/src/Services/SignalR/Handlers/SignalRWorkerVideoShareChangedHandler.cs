/*
 * Converts a share job progress payload into a ShareWorkerMessage and publishes it through the app
 * messenger. There is no try block, so a malformed payload throws to the caller.
 */
using Newtonsoft.Json;
using Eltaria.DataObject.Push.Payload;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Messenging.Share;

namespace Eltaria.Mobile.Core.Services.SignalR.Handlers
{
    public class SignalRWorkerVideoShareChangedHandler : SignalRMessageHandler
    {
        public override Task Process(string payload)
        {
            var message = JsonConvert.DeserializeObject<WorkerVideoShareChangedPayloadSdo>(payload);

            // Payload names differ from message names: PostTitle becomes JobTitle, NetworkName
            // becomes TargetNetwork, and EditedAt becomes EditDate.
            EltariaMvxMessenger.Instance.Publish(
                new ShareWorkerMessage(this)
                {
                    JobId = message.JobId,
                    JobTitle = message.PostTitle,
                    Progress = message.Progress,
                    State = message.State,
                    TargetNetwork = message.NetworkName,
                    EditDate = message.EditedAt
                });

            return Task.CompletedTask;
        }
    }
}
