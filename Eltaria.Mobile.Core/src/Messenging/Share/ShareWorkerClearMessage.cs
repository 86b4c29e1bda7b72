/*
 * A payload-free signal to clear share worker state.
 */
using MvvmCross.Plugin.Messenger;

namespace Eltaria.Mobile.Core.Messenging.Share
{
    public class ShareWorkerClearMessage : MvxMessage
    {
        public ShareWorkerClearMessage(object sender) : base(sender)
        {
        }
    }
}
