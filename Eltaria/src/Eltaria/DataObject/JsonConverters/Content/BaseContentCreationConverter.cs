/*
 * Picks the content-creation class in two steps. A case-insensitive "discriminator" property
 * selects the family. For user content, a "userContentDiscriminator" property then selects poll,
 * idea, external content or photo/video. Every path returns an object, falling back to a base
 * class tagged None.
 */
using System;
using Newtonsoft.Json.Linq;
using Eltaria.DataObject.Content;
using Eltaria.DataObject.Content.UserContent;

namespace Eltaria.DataObject.JsonConverters.Content
{
    public class BaseContentCreationConverter : JsonCreationConverter<BaseContentCreationSdo>
    {
        protected override BaseContentCreationSdo Create(System.Type objectType,
            JObject jObject)
        {
            // Both the property name and the enum text are matched ignoring case, so
            // "Discriminator": "usercontent" still selects UserContent. The property must exist,
            // because its token is read without a null check.
            Enum.TryParse(
                jObject.GetValue("discriminator", StringComparison.OrdinalIgnoreCase).Value<string>(),
                true,
                out ContentCreationDiscriminatorSdo contentType);

            switch (contentType)
            {
                case ContentCreationDiscriminatorSdo.UserContent:
                    // The second discriminator is read only in the user-content branch, so other
                    // families need not carry it.
                    Enum.TryParse(
                        jObject.GetValue("userContentDiscriminator", StringComparison.OrdinalIgnoreCase).Value<string>(),
                        true,
                        out UserContentCreationDiscriminatorSdo userContentType);
                    switch (userContentType)
                    {
                        case UserContentCreationDiscriminatorSdo.Poll:
                            return new UserPollCreationSdo();
                        case UserContentCreationDiscriminatorSdo.Idea:
                            return new UserIdeaCreationSdo();
                        case UserContentCreationDiscriminatorSdo.ExternalContent:
                            return new UserExternalContentCreationSdo();
                        case UserContentCreationDiscriminatorSdo.PhotoVideo:
                            return new UserPhotoVideoContentCreationSdo();
                        default:
                            return new BaseUserContentCreationSdo(UserContentCreationDiscriminatorSdo.None);
                    }

                default:
                    return new BaseContentCreationSdo(ContentCreationDiscriminatorSdo.None);
            }
        }
    }
}
