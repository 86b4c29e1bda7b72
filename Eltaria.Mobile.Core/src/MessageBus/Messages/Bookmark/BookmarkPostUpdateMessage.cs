/*
 * Tells subscribers that a post's bookmark state changed. It carries the post, the new bookmarked
 * flag, and an optional BokId identifier.
 */
using System;
using MvvmCross.Plugin.Messenger;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.SocialNetwork;

namespace Eltaria.Mobile.Core.MessageBus.Messages.Bookmark
{
    public class BookmarkPostUpdateMessage : MvxMessage
    {
        public BookmarkPostUpdateMessage(object sender, EltariaPostSdo post, bool isBookmarked, Guid? bokId) : base(sender)
        {
            Post = post;
            IsBookmarked = isBookmarked;
            BokId = bokId;
        }

        public EltariaPostSdo Post { get; set; }
        public bool IsBookmarked { get; set; }
        /// <summary>
        /// This value is nullable, so subscribers must allow for a missing identifier.
        /// </summary>
        public Guid? BokId { get; set; }
    }
}
