/*
 * A payload-free signal asking subscribers to show the fanzone.
 */
using MvvmCross.Plugin.Messenger;

namespace Eltaria.Mobile.Core.Messenging.Competition
{
    public class ShowFanzoneMessage : MvxMessage
    {
        public ShowFanzoneMessage(object sender) : base(sender)
        {
        }
    }
}
