/*
 * Chooses the members-directory entry class, user or admin, from the JSON "Type" string.
 */
using Newtonsoft.Json.Linq;
using Eltaria.DataObject.User.MembersDirectory;

namespace Eltaria.DataObject.JsonConverters.Members
{
    public class MemberConverter : JsonCreationConverter<MemberSdo>
    {
        protected override MemberSdo Create(System.Type objectType, JObject jObject)
        {
            var type = jObject.Value<string>("Type");
            // A missing or unparsable Type, or any parsed value other than User or Admin, produces
            // null rather than an exception.
            if (System.Enum.TryParse(type, out MemberViewType memberType))
            {
                switch (memberType)
                {
                    case MemberViewType.User:
                        return new UserMemberSdo();
                    case MemberViewType.Admin:
                        return new AdminMemberSdo();
                    default:
                        return null;
                }
            }

            return null;
        }
    }
}
