using MvvmCross.Plugin.Messenger;

namespace Eltaria.Mobile.Core.Messenging.Share
{
    /// <summary>
    /// Asks the Instagram video dialog to close: the video could not be made ready.
    /// </summary>
    public class CloseInstagramShareVideoMessage : MvxMessage
    {
        public CloseInstagramShareVideoMessage(object sender) : base(sender)
        {
        }
    }
}
