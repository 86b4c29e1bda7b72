/*
 * A payload-free signal that the current Instagram download can no longer be cancelled.
 */
using MvvmCross.Plugin.Messenger;

namespace Eltaria.Mobile.Core.Messenging.Share
{
    public class InstagramDownloadingNotCancelableMessage : MvxMessage
    {
        public InstagramDownloadingNotCancelableMessage(object sender) : base(sender)
        {

        }
    }
}
