/*
 * Base message for completed social actions. It holds the post id and target network, and the
 * comment, reaction, share and last-comment messages extend it.
 */
using MvvmCross.Plugin.Messenger;
using Eltaria.DataObject.SocialNetwork;
using System;

namespace Eltaria.Mobile.Core.Messenging.SocialActions
{
    public class SocialActionDoneMessage : MvxMessage
    {
        public SocialActionDoneMessage(object sender) : base(sender)
        {
        }

        public Guid PostId { get; set; }
        public SocialNetworkNameSdo TargetNetworkType { get; set; }
    }
}
