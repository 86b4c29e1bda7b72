/*
 * Messenger message with no payload beyond its sender.
 */
using MvvmCross.Plugin.Messenger;

namespace Renlaro.Eltaria.Mobile.Droid.Messenging.Messages.Download
{
    public class CloseInstagramShareVideoMessage : MvxMessage
    {
        public CloseInstagramShareVideoMessage(object sender) : base(sender)
        {
        }
    }
}
