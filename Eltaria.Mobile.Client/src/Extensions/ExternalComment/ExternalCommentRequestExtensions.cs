/*
 * Builds query parameter dictionaries for external comment requests. The list requests send paging
 * plus identifiers, and the delete requests send identifiers only. Every value is the ToString of
 * a request property, placed under fixed key names such as "potId" that the server binds.
 */
using System.Collections.Generic;
using Eltaria.DataObject.WebAPI.ApiRequests.ExternalComments;

namespace Eltaria.Mobile.Client.Extensions.ExternalComment
{
    public static class ExternalCommentRequestExtensions
    {
        public static Dictionary<string, string> AsQueryParameters(this ListPostCommentsRequest request)
        {
            return new Dictionary<string, string>
            {
                { "count", request.Count.ToString() },
                { "page", request.Page.ToString() },
                { "potId", request.PotId.ToString() },
            };
        }

        /// <summary>
        /// Adds the parent comment's "commentId" and "commentKey" to the paging and post keys, so
        /// sub-comments are listed under one comment.
        /// </summary>
        public static Dictionary<string, string> AsQueryParameters(this ListSubCommentsRequest request)
        {
            return new Dictionary<string, string>
            {
                { "count", request.Count.ToString() },
                { "page", request.Page.ToString() },
                { "potId", request.PotId.ToString() },
                { "commentId", request.CommentId.ToString() },
                { "commentKey", request.CommentKey.ToString() }
            };
        }

        /// <summary>
        /// Carries no paging, only the post id and the comment's id and key.
        /// </summary>
        public static Dictionary<string, string> AsQueryParameters(this DeletePostCommentRequest request)
        {
            return new Dictionary<string, string>
            {
                { "potId", request.PotId.ToString() },
                { "commentId", request.CommentId.ToString() },
                { "commentKey", request.CommentKey.ToString() }
            };
        }
        /// <summary>
        /// Identifies the sub-comment by "subCommentId" and "subCommentKey" alongside the post and
        /// parent comment ids.
        /// </summary>
        public static Dictionary<string, string> AsQueryParameters(this DeleteSubCommentRequest request)
        {
            return new Dictionary<string, string>
            {
                { "potId", request.PotId.ToString() },
                { "commentId", request.CommentId.ToString() },
                { "subCommentId", request.SubCommentId.ToString() },
                { "subCommentKey", request.SubCommentKey.ToString() }
            };
        }
    }
}
