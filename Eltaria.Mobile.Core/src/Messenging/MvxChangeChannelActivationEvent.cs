using System;
using MvvmCross.Plugin.Messenger;

namespace Eltaria.Mobile.Core.Messenging
{
    /// <summary>
    /// Asks the home screen to open the given channel.
    /// </summary>
    public class MvxChangeChannelActivationEvent : MvxMessage
    {
        public MvxChangeChannelActivationEvent(object sender, Guid channelId)
            : base(sender)
        {
            ChannelId = channelId;
        }

        public Guid ChannelId { get; }
    }
}
