/*
 * A payload-free signal that the user profile changed.
 */
using MvvmCross.Plugin.Messenger;

namespace Eltaria.Mobile.Core.Messenging
{
    public class UserProfileChangedMessage : MvxMessage
    {
        public UserProfileChangedMessage(object sender) : base(sender)
        {
        }
    }
}
