/*
 * Builds the patch variant of content creation. The case-insensitive "discriminator" must name
 * UserContent. The result has both discriminators set on it directly, instead of a subclass chosen
 * per user-content kind.
 */
using System;
using Newtonsoft.Json.Linq;
using Eltaria.DataObject.Content;
using Eltaria.DataObject.Content.UserContent;

namespace Eltaria.DataObject.JsonConverters.Content
{
    public class PatchBaseContentCreationConverter : JsonCreationConverter<PatchBaseContentCreationSdo>
    {
        protected override PatchBaseContentCreationSdo Create(Type objectType, JObject jObject)
        {
            Enum.TryParse(
                jObject.GetValue("discriminator", StringComparison.OrdinalIgnoreCase).Value<string>(),
                true,
                out ContentCreationDiscriminatorSdo contentType);

            switch (contentType)
            {
                case ContentCreationDiscriminatorSdo.UserContent:
                    Enum.TryParse(
                        jObject.GetValue("userContentDiscriminator", StringComparison.OrdinalIgnoreCase).Value<string>(),
                        true,
                        out UserContentCreationDiscriminatorSdo userContentType);

                    // UserContentDiscriminator takes the parsed value even when parsing fails, and
                    // then holds the enum's zero value.
                    return new PatchBaseUserContentCreationSdo
                    {
                        Discriminator = ContentCreationDiscriminatorSdo.UserContent,
                        UserContentDiscriminator = userContentType
                    };
                default:
                    // Every family other than UserContent throws here.
                    throw new NotImplementedException();
            }
        }
    }
}
