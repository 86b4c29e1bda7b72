/*
 * Picks which PromotionItemSdo subclass to instantiate from the Type property of a JSON object and
 * returns an empty instance of it.
 */
using Newtonsoft.Json.Linq;
using Eltaria.DataObject.JsonConverters;

namespace Eltaria.DataObject.Promotion
{
    public class PromotionItemJsonConverter : JsonCreationConverter<PromotionItemSdo>
    {
        protected override PromotionItemSdo Create(System.Type objectType, JObject jObject)
        {
            // A missing or null Type, or text that names no member, makes TryParse fail and the
            // method return null. Parsing is case-sensitive, so "Post" matches and "post" does
            // not. Numeric strings also parse, so "7" succeeds even when no member has that value.
            if (!System.Enum.TryParse(jObject.Value<string>("Type"), out PromotionItemTypeSdo type))
                return null;

            switch (type)
            {
                case PromotionItemTypeSdo.Challenge:
                    return new PromotionChallengeItemSdo();
                case PromotionItemTypeSdo.Notification:
                    return new PromotionNotificationItemSdo();
                case PromotionItemTypeSdo.Post:
                    return new PromotionPostItemSdo();
                default:
                    // Any parsed value without its own subclass, None included, produces a plain
                    // base item tagged None.
                    return new PromotionItemSdo(PromotionItemTypeSdo.None);
            }
        }
    }
}
