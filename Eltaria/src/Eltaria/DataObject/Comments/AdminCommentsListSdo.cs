/*
 * Holds a sequence of admin comment details alongside a total count that is set independently of
 * that sequence.
 */
using Eltaria.DataObject.Post.Comment;
using System.Collections.Generic;

namespace Eltaria.DataObject.Comments
{
    public class AdminCommentsListSdo
    {
        public IEnumerable<AdminCommentDetailSdo> Comments { get; set; }
        public int TotalComments { get; set; }
    }
}
