/*
 * Abstract base of user feed items, with JSON handled through UserFeedItemConverter. Subclasses
 * give the post id and take the loaded post, and may override the grouped count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Eltaria.DataObject.JsonConverters.User;
using Eltaria.DataObject.Post;

namespace Eltaria.DataObject.User.DetailPage.Sections.UserFeed
{
    [JsonConverter(typeof(UserFeedItemConverter))]
    public abstract class UserFeedItemSdo
    {
        public UserFeedItemTypeSdo Type { get; set; }

        public DateTime CreatedAt { get; set; }

        public int TotalActions { get; set; }

        public abstract Guid? GetPostId();

        public Guid? DelegateUsrId { get; set; }

        public string DelegateUsrFullName { get; set; }

        public virtual int AggregateCount(IList<UserFeedItemSdo> userFeedItems)
        {
            // Counts items of the same type and adds one for this item. 3 matches give 4. If the
            // list already holds this item, it is counted twice.
            return userFeedItems.Where(i => i.Type == Type).Count() + 1;
        }

        public abstract void SetPostDetail(EltariaPostSdo post);
    }
}
