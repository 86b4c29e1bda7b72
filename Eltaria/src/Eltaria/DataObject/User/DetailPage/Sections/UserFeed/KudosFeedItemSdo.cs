/*
 * Feed item for kudos given to the user, with the giver and the attribution.
 */
using System;
using Eltaria.DataObject.Kudos;
using Eltaria.DataObject.Post;

namespace Eltaria.DataObject.User.DetailPage.Sections.UserFeed
{
    public class KudosFeedItemSdo : UserFeedItemSdo
    {
        public Guid GiverId { get; set; }
        public string GiverName { get; set; }
        public Guid KudosAttributionId { get; set; }
        public KudosAttributionLightSdo KudosAttribution { get; set; }

        /// <summary>
        /// Kudos items have no post, so there is no id to load one.
        /// </summary>
        public override Guid? GetPostId()
        {
            return null;
        }

        /// <summary>
        /// The post detail is ignored, since no post belongs to a kudos item.
        /// </summary>
        public override void SetPostDetail(EltariaPostSdo post)
        {
        }
    }
}
