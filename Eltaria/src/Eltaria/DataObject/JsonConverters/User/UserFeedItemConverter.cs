using Newtonsoft.Json.Linq;
using Eltaria.DataObject.User.DetailPage.Sections.UserFeed;

namespace Eltaria.DataObject.JsonConverters.User
{
    public class UserFeedItemConverter : JsonCreationConverter<UserFeedItemSdo>
    {
        /// <summary>
        /// Picks the feed item from "Type": a Ugc or a Mention is a post item, the other types have
        /// their own class. A missing or unknown type returns null.
        /// </summary>
        protected override UserFeedItemSdo Create(System.Type objectType, JObject jObject)
        {
            var type = jObject.Value<string>("Type");
            if (System.Enum.TryParse(type, out UserFeedItemTypeSdo itemType))
            {
                switch (itemType)
                {
                    case UserFeedItemTypeSdo.Ugc:
                    case UserFeedItemTypeSdo.Mention:
                        return new PostUserFeedItemSdo();
                    case UserFeedItemTypeSdo.Share:
                        return new ShareUserFeedItemSdo();
                    case UserFeedItemTypeSdo.CompanyShare:
                        return new CompanyShareUserFeedItemSdo();
                    case UserFeedItemTypeSdo.Comment:
                        return new CommentFeedItemSdo();
                    case UserFeedItemTypeSdo.ExternalComment:
                        return new ExternalCommentFeedItemSdo();
                    case UserFeedItemTypeSdo.Kudos:
                        return new KudosFeedItemSdo();
                    default:
                        return null;
                }
            }

            return null;
        }
    }
}
