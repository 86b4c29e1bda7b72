/*
 * Carries the payload describing a live's updated state step to subscribers.
 */
using MvvmCross.Plugin.Messenger;
using Eltaria.DataObject.Push.Payload;

namespace Eltaria.Mobile.Core.Messenging.SignalR;
public class LiveStateChangedMessage : MvxMessage
{
    public LiveStateChangedMessage(object sender, LiveStateStepUpdatedPayloadSdo livePayload)
        : base(sender)
    {
        LivePayload = livePayload;
    }

    public LiveStateStepUpdatedPayloadSdo LivePayload { get; set; }
}
