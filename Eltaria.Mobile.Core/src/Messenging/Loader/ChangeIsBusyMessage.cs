/*
 * Tells the loader whether the app is busy. The private constructor forces callers to pass that
 * flag.
 */
using MvvmCross.Plugin.Messenger;

namespace Eltaria.Mobile.Core.Messenging.Loader;

public class ChangeIsBusyMessage : MvxMessage
{
    private ChangeIsBusyMessage(object sender) : base(sender)
    {
    }

    public ChangeIsBusyMessage(object sender, bool isBusy) : this(sender)
    {
        IsBusy = isBusy;
    }

    public bool IsBusy { get; set; }
}
