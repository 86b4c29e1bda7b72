/*
 * Picks the share option class from "ShareOptionType". Only ShareMultipleMedias has a subclass;
 * any other value gives null. A failed parse is not checked and leaves the enum's zero value,
 * which is then switched on.
 */
using Newtonsoft.Json.Linq;
using Eltaria.DataObject.Post.Share.ShareOption;

namespace Eltaria.DataObject.JsonConverters.Share
{
    public class ShareOptionConverter : JsonCreationConverter<ShareOptionSdo>
    {
        protected override ShareOptionSdo Create(System.Type objectType,
            JObject jObject)
        {
            var shareOptionType = jObject.Value<string>("ShareOptionType");
            System.Enum.TryParse(shareOptionType, out ShareOptionTypeSdo optionType);

            switch (optionType)
            {
                case ShareOptionTypeSdo.ShareMultipleMedias:
                    return new ShareMultipleMediasShareOptionSdo();
                default:
                    return null;
            }
        }
    }
}
