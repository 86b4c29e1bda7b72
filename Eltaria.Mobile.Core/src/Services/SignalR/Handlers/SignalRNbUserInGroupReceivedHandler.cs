/*
 * Turns a group headcount payload into a WatchersChangedMessage carrying the count. When the
 * handler was built for an iOS extension, the payload is still parsed but nothing is published.
 * Failures are logged.
 */
using Newtonsoft.Json;
using Eltaria.DataObject.Push.Payload;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Messenging.SignalR;

namespace Eltaria.Mobile.Core.Services.SignalR.Handlers
{
    public class SignalRNbUserInGroupReceivedHandler : SignalRMessageHandler
    {
        /// <summary>
        /// Fixed at construction; true suppresses publishing in Process.
        /// </summary>
        private readonly bool _isIosExtension;

        public SignalRNbUserInGroupReceivedHandler(
            bool isIosExtension)
        {
            _isIosExtension = isIosExtension;
        }

        public override Task Process(string payload)
        {
            try
            {
                var message = JsonConvert.DeserializeObject<NbUserInGroupPayloadSdo>(payload);

                if (!_isIosExtension)
                {
                    EltariaMvxMessenger.Instance.Publish(new WatchersChangedMessage(this, message.Count));
                }
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
            }

            return Task.CompletedTask;
        }
    }
}
