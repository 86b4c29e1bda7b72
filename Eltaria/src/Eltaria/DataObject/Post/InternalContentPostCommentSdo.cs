/*
 * Holds one comment with its creator, text, last edit time, identifier and a list of attached
 * media.
 */
using Eltaria.DataObject.Post.Comment;
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.Post
{
    public class InternalContentPostCommentSdo
    {
        public InternalContentPostCommentCreatorSdo Creator { get; set; }
        public DateTime EditedAt { get; set; }
        public string Text { get; set; }
        public Guid Id { get; set; }
        public List<PostCommentMediaSdo> Medias { get; set; }
    }
}
