using MvvmCross.Plugin.Messenger;

namespace Eltaria.Mobile.Core.Messenging
{
    /// <summary>
    /// Tells the root screen that an external activation (link, push) starts (true) or ends (false).
    /// </summary>
    public class MvxExternalActivationEvent : MvxMessage
    {
        public MvxExternalActivationEvent(object sender, bool isBusy)
            : base(sender)
        {
            IsBusy = isBusy;
        }

        public bool IsBusy { get; }
    }
}
