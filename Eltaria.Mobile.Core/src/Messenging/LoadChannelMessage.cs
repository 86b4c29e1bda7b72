using System;
using MvvmCross.Plugin.Messenger;

namespace Eltaria.Mobile.Core.Messenging
{
    /// <summary>
    /// Asks the root screen to go home and show the given channel.
    /// </summary>
    public class LoadChannelMessage : MvxMessage
    {
        public LoadChannelMessage(object sender, Guid channelId)
            : base(sender)
        {
            ChannelId = channelId;
        }

        public Guid ChannelId { get; }
    }
}
