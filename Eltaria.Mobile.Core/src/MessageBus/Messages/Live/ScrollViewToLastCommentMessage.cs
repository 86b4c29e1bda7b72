/*
 * Carries a comment text and its creator's id, published to ask views to scroll to the latest
 * comment.
 */
using MvvmCross.Plugin.Messenger;
using System;

namespace Eltaria.Mobile.Core.MessageBus.Messages.Live
{
    public class ScrollViewToLastCommentMessage : MvxMessage
    {
        public ScrollViewToLastCommentMessage(object sender, string comment, Guid creatorId) : base(sender)
		{
			this.Comment = comment;
            this.CreatorId = creatorId;
        }

        public string Comment { get; set; }
        public Guid CreatorId { get; set; }
    }
}
