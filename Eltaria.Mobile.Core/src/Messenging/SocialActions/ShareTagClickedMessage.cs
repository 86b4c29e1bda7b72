/*
 * Carries the share comment tag that was clicked.
 */
using MvvmCross.Plugin.Messenger;
using Eltaria.DataObject.Post.Share;

namespace Eltaria.Mobile.Core.Messenging.SocialActions;

public class ShareTagClickedMessage(object sender, ShareCommentTagSdo tag) : MvxMessage(sender)
{
    public ShareCommentTagSdo Tag { get; set; } = tag;
}
