/*
 * Carries only the id of the post that subscribers should reload.
 */
using MvvmCross.Plugin.Messenger;
using System;

namespace Eltaria.Mobile.Core.MessageBus.Messages.Posts
{
    public class RefreshPostMessage : MvxMessage
    {
        public Guid PostId { get; set; }
        public RefreshPostMessage(object sender, Guid postId) : base(sender)
        {
            PostId = postId;   
        }
    }
}
