/*
 * Newtonsoft creation converter that chooses the concrete ModerateTextResultSdo subclass from the
 * ModerationResultType string in the incoming JSON object.
 */
using System;
using Newtonsoft.Json.Linq;
using Eltaria.DataObject.JsonConverters;
using Eltaria.DataObject.WebAPI.ApiRequests.Moderation;

namespace Eltaria.DataObject.WebAPI.ApiResponses.Moderation.JsonConverters;

public class ModerateTextResultConverter : JsonCreationConverter<ModerateTextResultSdo>
{
    protected override ModerateTextResultSdo Create(Type objectType, JObject jObject)
    {
        // If the property is missing or does not parse, TryParse's result is ignored and type
        // holds the enum's default value, which then goes through the switch like any other value.
        Enum.TryParse<ModerationResultTypeSdo>(jObject.Value<string>("ModerationResultType"), out var type);
        switch (type)
        {
            case ModerationResultTypeSdo.ErrorMessage:
                // Returns an empty instance; Create only chooses the type.
                return new MessageModerateTextResultSdo();
            case ModerationResultTypeSdo.HtmlText:
                return new HtmlModerateTextResultSdo();
            default:
                // Every other value throws NotImplementedException.
                throw new NotImplementedException();
        }
    }
}
