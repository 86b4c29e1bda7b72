/*
 * Feed item for a comment, carrying its creator, the comment detail and the post id. The loaded
 * post is attached to the comment detail. When items are grouped, mentions count distinct
 * commenters and other types use the base count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Eltaria.DataObject.JsonConverters.User;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.Post.Comment;

namespace Eltaria.DataObject.User.DetailPage.Sections.UserFeed
{
    [JsonConverter(typeof(UserFeedItemConverter))]
    public class CommentFeedItemSdo : UserFeedItemSdo
    {
        public Guid CommentCreatorId { get; set; }

        public string CommentCreatorDisplayName { get; set; }

        public PostCommentDetailSdo PostCommentDetail { get; set; }

        public Guid PostId { get; set; }

        public override Guid? GetPostId()
        {
            return PostId;
        }

        public override void SetPostDetail(EltariaPostSdo post)
        {
            // PostCommentDetail must already be set, or this assignment throws.
            PostCommentDetail.Post = post;
        }

        public override int AggregateCount(IList<UserFeedItemSdo> userFeedItems)
        {
            // For mentions, same-type comment items give their creator ids, this creator is added,
            // and distinct ids are counted. Creators A, A, B with this creator A give 2. Same-type
            // items of other classes are skipped by OfType.
            if (this.Type == UserFeedItemTypeSdo.Mention)
            {
                return userFeedItems.Where((UserFeedItemSdo i) =>
                {
                    return i.Type == this.Type;
                }).OfType<CommentFeedItemSdo>().Select(ci => ci.CommentCreatorId)
                    .Concat(new List<Guid> { CommentCreatorId })
                    .Distinct()
                    .Count();
            }
            return base.AggregateCount(userFeedItems);
        }
    }
}
