using MvvmCross.Plugin.Messenger;

namespace Eltaria.Mobile.Core.Messenging.Home;

/// <summary>
/// A scroll of the feed has come to rest. This message has no payload; receiving this type is the
/// whole signal.
/// </summary>
public class ScrollHasEndedMessage : MvxMessage
{
    public ScrollHasEndedMessage(object sender) : base(sender)
    {
    }
}
