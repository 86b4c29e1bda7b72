/*
 * Feed item for a post, exposing its post id for loading and storing the post passed to
 * SetPostDetail. Share items derive from it.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Eltaria.DataObject.JsonConverters.User;
using Eltaria.DataObject.Post;

namespace Eltaria.DataObject.User.DetailPage.Sections.UserFeed
{
    [JsonConverter(typeof(UserFeedItemConverter))]
    public class PostUserFeedItemSdo : UserFeedItemSdo
    {
        public EltariaPostSdo Post { get; set; }

        public Guid PostId { get; set; }

        public bool IsPictureUgc { get; set; }

        /// <summary>
        /// Post items never group: the count is always 1, whatever list is passed.
        /// </summary>
        public override int AggregateCount(IList<UserFeedItemSdo> userFeedItems)
        {
            return 1;
        }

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
