/*
 * A payload-free signal to scroll a list back to its top.
 */
using MvvmCross.Plugin.Messenger;

namespace Eltaria.Mobile.Core.Messenging
{
    public class ScrollToTopMessage : MvxMessage
    {
        public ScrollToTopMessage(object sender) : base(sender)
        {
        }
    }
}
