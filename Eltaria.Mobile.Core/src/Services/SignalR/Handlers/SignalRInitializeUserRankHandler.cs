/*
 * Handles the payload that sets the user's initial rank. The rank update service processes it
 * first, and only afterwards is a rank change broadcast, so subscribers see state the service has
 * already applied. Because Process is async, failures from the awaited service call are logged
 * too.
 */
using Newtonsoft.Json;
using Eltaria.DataObject.Push.Payload;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Messenging.SignalR;
using Eltaria.Mobile.Core.Services.SocialActions;

namespace Eltaria.Mobile.Core.Services.SignalR.Handlers
{
    public class SignalRInitializeUserRankHandler : SignalRMessageHandler
    {
        public override async Task Process(string payload)
        {
            try
            {
                var initializeUserRankPayload = JsonConvert.DeserializeObject<InitializeUserRankPayloadSdo>(payload);

                await SocialActionUpdaterService.Instance.InitializeUserRank(initializeUserRankPayload);

                // A payload whose points and rank are both zero or less sends no change message.
                if (initializeUserRankPayload.Points > 0 || initializeUserRankPayload.Rank > 0)
                {
                    EltariaMvxMessenger.Instance.Publish(new UserRankChangedMessage(this, initializeUserRankPayload.Rank, initializeUserRankPayload.Points));
                }
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
            }
        }
    }
}
