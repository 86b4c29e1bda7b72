/*
 * A signal with no payload, so subscribers react to its type alone.
 */
using MvvmCross.Plugin.Messenger;

namespace Eltaria.Mobile.Core.Messenging.Chat;

public class ScrollToBottomMessage : MvxMessage
{
    public ScrollToBottomMessage(object sender) : base(sender) { }
}
