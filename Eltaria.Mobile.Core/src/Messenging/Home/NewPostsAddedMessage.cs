/*
 * A payload-free signal that new posts were added.
 */
using MvvmCross.Plugin.Messenger;

namespace Eltaria.Mobile.Core.Messenging.Home;

public class NewPostsAddedMessage : MvxMessage
{
    public NewPostsAddedMessage(object sender) : base(sender)
    {
    }
}
