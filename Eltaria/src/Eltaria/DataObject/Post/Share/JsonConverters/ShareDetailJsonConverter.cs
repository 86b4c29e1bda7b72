/*
 * Chooses the concrete share detail class while JSON is read. The "Type" string is parsed as
 * ShareDetailTypeSdo, and Web and Mobile map to their subclasses. A missing value, an unparsable
 * value or any other value yields null.
 */
using Newtonsoft.Json.Linq;
using Eltaria.DataObject.JsonConverters;

namespace Eltaria.DataObject.Post.Share.JsonConverters
{
    public class ShareDetailJsonConverter : JsonCreationConverter<ShareDetailSdo>
    {
        protected override ShareDetailSdo Create(System.Type objectType, JObject jObject)
        {
            if (!System.Enum.TryParse(jObject.Value<string>("Type"), out ShareDetailTypeSdo type))
                return null;

            switch (type)
            {
                case ShareDetailTypeSdo.Web:
                    return new WebShareDetailSdo();

                case ShareDetailTypeSdo.Mobile:
                    return new MobileShareDetailSdo();
            }

            return null;
        }
    }
}
