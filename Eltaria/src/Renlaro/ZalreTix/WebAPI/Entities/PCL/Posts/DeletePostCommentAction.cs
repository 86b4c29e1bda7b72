/*
 * Names the comment to delete by Guid; the nullable PscId may be left unset.
 */
using System;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Posts
{
    #region DeletePostCommentAction

    public class DeletePostCommentAction
    {
        public Guid CommentId { get; set; }

        public Guid? PscId { get; set; }
    }

    #endregion DeletePostCommentAction
}
