/*
 * Carries a post id and a comment-disabled flag, which ToSdo merges with two ids passed in by the
 * caller into a PostCommentToggleRequestSdo.
 */
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Posts.Detail
{
    using System;

    using Eltaria.DataObject.Post.Detail;

    public class PostCommentToggleRequestPcl
    {
        public Guid PostId { get; set; }

        public bool IsPostCommentDisabled { get; set; }

        /// <summary>
        /// No field is checked, so a Guid.Empty PostId is copied through unchanged.
        /// </summary>
        public PostCommentToggleRequestSdo ToSdo(Guid copId, Guid userId)
        {
            return new PostCommentToggleRequestSdo
            {
                CopId = copId,
                UserId = userId,
                PostId = PostId,
                IsPostCommentDisabled = IsPostCommentDisabled
            };
        }
    }
}
