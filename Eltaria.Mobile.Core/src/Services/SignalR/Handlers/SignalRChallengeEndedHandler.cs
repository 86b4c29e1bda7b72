/*
 * Handles a pushed challenge-ended message. The JSON payload is deserialized into a
 * ChallengeEndedPayloadSdo and passed to the challenge message bus singleton. Any exception thrown
 * by parsing or by the bus call is logged and swallowed, and the returned task is already
 * complete.
 */
using System;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Eltaria.DataObject.Push.Payload;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.ChallengeMessageBus;

namespace Eltaria.Mobile.Core.Services.SignalR.Handlers
{
    public class SignalRChallengeEndedHandler : SignalRMessageHandler
    {
        public override Task Process(string payload)
        {
            try
            {
                var message = JsonConvert.DeserializeObject<ChallengeEndedPayloadSdo>(payload);
                ChallengeMessageBus.ChallengeMessageBus.Instance.ChallengeEndedMessageReceived(message);
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
            }


            return Task.CompletedTask;
        }
    }
}
