/*
 * Carries the new watcher count as a long, passed through without checks.
 */
using MvvmCross.Plugin.Messenger;

namespace Eltaria.Mobile.Core.Messenging.SignalR;

public class WatchersChangedMessage : MvxMessage
{
    public WatchersChangedMessage(object sender, long count) : base(sender)
    {
        Count = count;
    }

    public long Count { get; set; }
}
