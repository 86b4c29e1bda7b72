/*
 * Handles user summary updates for the active group. The payload is checked against the app's
 * current group, then passed to the rank update service to produce a new summary. A rank change is
 * published only when that summary exists and carries a positive rank or points. All failures,
 * including those in the awaited service call, are logged.
 */
using Newtonsoft.Json;
using Eltaria.DataObject.Push.Payload;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Messenging.SignalR;
using Eltaria.Mobile.Core.Services.SocialActions;

namespace Eltaria.Mobile.Core.Services.SignalR.Handlers
{
    public class SignalRUserSummaryUpdatedHandler : SignalRMessageHandler
    {
        public override async Task Process(string payload)
        {
            try
            {
                var message = JsonConvert.DeserializeObject<UserSummaryUpdatedPayloadSdo>(payload);

                // Payloads for other groups are dropped before any service call.
                if (message.GroupId != EltariaApp.Instance.GroupId)
                {
                    return;
                }

                var userSummary = await SocialActionUpdaterService.Instance.GetNewUserSummaryAsync(message);

                // A null summary ends the call without publishing.
                if (userSummary == null)
                {
                    return;
                }

                if (userSummary.NewPoints > 0 || userSummary.NewRank > 0)
                {
                    EltariaMvxMessenger.Instance.Publish(new UserRankChangedMessage(this, userSummary.NewRank, userSummary.NewPoints));
                }
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
            }
        }
    }
}
