using MvvmCross.Plugin.Messenger;

namespace Eltaria.Mobile.Core.Messenging
{
    /// <summary>
    /// Asks the open dialogs built for the sender's kind of view model to close.
    /// </summary>
    public class CloseModalMessage : MvxMessage
    {
        public CloseModalMessage(object sender)
            : base(sender)
        {
        }
    }
}
