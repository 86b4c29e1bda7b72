/*
 * Request shapes for creating and patching content. Both types carry a content-creation
 * discriminator and are serialized through the custom JSON converters named in their attributes.
 */
using System;
using Newtonsoft.Json;
using Eltaria.DataObject.JsonConverters.Content;

namespace Eltaria.DataObject.Content
{
    [JsonConverter(typeof(BaseContentCreationConverter))]
    public class BaseContentCreationSdo
    {
        public BaseContentCreationSdo(ContentCreationDiscriminatorSdo discriminator)
        {
            Discriminator = discriminator;
        }

        public ContentCreationDiscriminatorSdo Discriminator { get; set; }
        public Guid[] ChannelIds { get; set; }
        public Guid[] CategoryIds { get; set; }
        public DateTime? PublicationEndDate { get; set; }
        /// <summary>
        /// Defaults to the UTC time when the object is built, so a creation request that never sets
        /// a start date is dated from construction.
        /// </summary>
        public DateTime? PublicationStartDate { get; set; } = DateTime.UtcNow;
    }

    [JsonConverter(typeof(PatchBaseContentCreationConverter))]
    public class PatchBaseContentCreationSdo : Common.PatchRequest.PatchRequest
    {
        public ContentCreationDiscriminatorSdo Discriminator { get; set; }
    }
}
