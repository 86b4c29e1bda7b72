/*
 * Request to turn comments on a post on or off, naming the post, a user and a CopId.
 */
using System;

namespace Eltaria.DataObject.Post.Detail
{
    public class PostCommentToggleRequestSdo
    {
        public bool IsPostCommentDisabled { get; set; }
        public Guid PostId { get; set; }
        public Guid CopId { get; set; }
        public Guid UserId { get; set; }
    }
}
