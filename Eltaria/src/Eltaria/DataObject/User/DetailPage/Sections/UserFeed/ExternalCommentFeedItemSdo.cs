/*
 * Feed item for an external comment on a post, holding the comment text, an optional media short
 * and the post. The post is filled in later through SetPostDetail, using the id from GetPostId.
 * Grouped items use the base count.
 */
using Newtonsoft.Json;
using Eltaria.DataObject.JsonConverters.User;
using Eltaria.DataObject.Post;
using System;

namespace Eltaria.DataObject.User.DetailPage.Sections.UserFeed
{
    [JsonConverter(typeof(UserFeedItemConverter))]
    public class ExternalCommentFeedItemSdo : UserFeedItemSdo
    {
        public EltariaPostSdo Post { get; set; }
        public Guid PostId { get; set; }
        public string Comment { get; set; }
        public string MediaCommentShort { get; set; }

        public override Guid? GetPostId()
        {
            return PostId;
        }

        public override void SetPostDetail(EltariaPostSdo post)
        {
            Post = post;
        }
    }
}
