/*
 * A payload-free signal that the user's social networks were updated.
 */
using MvvmCross.Plugin.Messenger;

namespace Eltaria.Mobile.Core.Messenging.UserProfile;

public class MvxSocialNetworksUpdateMessage : MvxMessage
{
    public MvxSocialNetworksUpdateMessage(object sender) : base(sender)
    {
    }
}
