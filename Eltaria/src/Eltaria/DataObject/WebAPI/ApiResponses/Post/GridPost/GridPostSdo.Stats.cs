using System.Collections.Generic;
using Eltaria.DataObject.Post;

namespace Eltaria.DataObject.WebAPI.ApiResponses.Post.GridPost
{
    /// <summary>
    /// Represents the statistics of a grid post, including likes, comments and clicks count.
    /// </summary>
    public class GridPostStatsSdo
    {
        /// <summary>
        /// Gets or sets the number of likes the post has received.
        /// </summary>
        public int LikesCount { get; set; }

        /// <summary>
        /// Gets or sets the number of comments the post has received.
        /// </summary>
        public int CommentsCount { get; set; }

        /// <summary>
        /// Gets or sets the number of internal clicks the post has received.
        /// </summary>
        public int InternalClicksCount { get; set; }

        /// <summary>
        /// Gets or sets the dictionary containing the count of each reaction type for the post.
        /// The key is the reaction type and the value is the count of that reaction type.
        /// </summary>
        public Dictionary<PostAndCommentReactionTypeSdo, int> ReactionsCountPerType { get; set; } = new Dictionary<PostAndCommentReactionTypeSdo, int>();
    }
}
