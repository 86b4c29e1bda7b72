/*
 * A payload-free signal to switch to the fanzone tab.
 */
using MvvmCross.Plugin.Messenger;

namespace Eltaria.Mobile.Core.Messenging.Competition
{
    public class GoToFanzoneTabMessage : MvxMessage
    {
        public GoToFanzoneTabMessage(object sender) : base(sender) { }
    }
}
