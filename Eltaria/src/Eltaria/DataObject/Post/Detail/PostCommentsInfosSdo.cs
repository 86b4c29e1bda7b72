/*
 * Comment state of a post detail: whether comments are on, what the viewer may do, the count, the
 * last comment, the full list and whether the viewer has commented.
 */
using System.Collections.Generic;

namespace Eltaria.DataObject.Post.Detail
{
    public class PostCommentsInfosSdo
    {
        public bool CommentsEnabled { get; set; }
        public bool CanPostComments { get; set; }
        public bool CanDeleteComments { get; set; }
        public int CommentCount { get; set; }
        public EltariaPostDetailCommentSdo LastComment { get; set; }
        public List<EltariaPostDetailCommentSdo> AllComments { get; set; }
        public bool HasCommented { get; set; }
    }
}
