/*
 * A payload-free signal to show the update page.
 */
using MvvmCross.Plugin.Messenger;

namespace Eltaria.Mobile.Core.Messenging
{
    public class ShowUpdatePageMessage : MvxMessage
    {
        public ShowUpdatePageMessage(object sender) : base(sender)
        {
        }
    }
}
