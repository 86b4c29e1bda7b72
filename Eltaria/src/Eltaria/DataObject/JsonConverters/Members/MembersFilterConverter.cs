/*
 * Picks the available members filter class, boolean or list, from the JSON "Type" string.
 */
using System;
using Newtonsoft.Json.Linq;
using Eltaria.DataObject.User.MembersDirectory;

namespace Eltaria.DataObject.JsonConverters.Members
{
    public class MembersFilterConverter : JsonCreationConverter<AvailableMembersFilterSdo>
    {
        protected override AvailableMembersFilterSdo Create(Type objectType, JObject jObject)
        {
            var typeString = jObject.Value<string>("Type");
            // The parse result is ignored, so unrecognised text leaves the enum's zero value.
            // Anything that does not land on Boolean or List then throws
            // ArgumentOutOfRangeException.
            System.Enum.TryParse(typeString, out AvailableMembersFilterTypeSdo filterType);

            switch (filterType)
            {
                case AvailableMembersFilterTypeSdo.Boolean:
                    return new BooleanAvailableMembersFilterSdo();
                case AvailableMembersFilterTypeSdo.List:
                    return new ListAvailableMembersFilterSdo();
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
