/*
 * Carries the payload of a received comment, set from the primary constructor.
 */
using MvvmCross.Plugin.Messenger;
using Eltaria.DataObject.Push.Payload;

namespace Eltaria.Mobile.Core.Messenging.SignalR;

public class CommentReceivedMessage(object sender, CommentPayloadSdo commentPayload) : MvxMessage(sender)
{
    public CommentPayloadSdo CommentPayload { get; set; } = commentPayload;
}
