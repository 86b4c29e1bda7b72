/*
 * Signals an Instagram picture share, with a flag telling subscribers whether to display a loader.
 */
using MvvmCross.Plugin.Messenger;

namespace Eltaria.Mobile.Core.Messenging.Share
{
    public class InstagramSharePictureMessage : MvxMessage
    {
        public InstagramSharePictureMessage(object sender, bool shouldDisplayLoader) : base(sender)
        {
            ShouldDisplayLoader = shouldDisplayLoader;
        }

        public bool ShouldDisplayLoader { get; set; }
    }
}
