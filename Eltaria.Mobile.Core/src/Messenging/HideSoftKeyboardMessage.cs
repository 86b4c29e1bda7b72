using MvvmCross.Plugin.Messenger;

namespace Eltaria.Mobile.Core.Messenging
{
    /// <summary>
    /// Asks the root screen to hide the soft keyboard.
    /// </summary>
    public class HideSoftKeyboardMessage : MvxMessage
    {
        public HideSoftKeyboardMessage(object sender)
            : base(sender)
        {
        }
    }
}
