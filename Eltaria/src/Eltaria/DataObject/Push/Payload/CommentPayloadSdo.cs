/*
 * Plain data holder for a comment push payload: the post and comment ids, the creator object, edit
 * time, text and a map of media entries.
 */
using System;
using System.Collections.Generic;
using Eltaria.DataObject.Post;

namespace Eltaria.DataObject.Push.Payload
{
    public class CommentPayloadSdo
    {
        public Guid PostId { get; set; }
        public Guid Id { get; set; }
        public InternalContentPostCommentCreatorSdo Creator { get; set; }
        public DateTime EditedAt { get; set; }
        public string Text { get; set; }
        /// <summary>
        /// Keys are Guids and values strings; with no initializer this stays null unless a caller
        /// assigns it.
        /// </summary>
        public Dictionary<Guid, string> MediasCommentIdShort { get; set; }
    }
}
