/*
 * Holds one culture's name for a content tag, serialized with camelCase JSON names.
 */
using Newtonsoft.Json;
using System;

namespace Eltaria.DataObject.ContentTag
{
    public class ContentTagContentSdo
    {
        [JsonProperty("tagId")]
        public Guid TagId { get; set; }
        [JsonProperty("cultureName")]
        public string CultureName { get; set; }
        [JsonProperty("name")]
        public string Name { get; set; }
        [JsonProperty("isDefault")]
        public bool IsDefault { get; set; }
        [JsonProperty("isManuallyTranslated")]
        public bool IsManuallyTranslated { get; set; }

        /// <summary>
        /// Left out of JSON so the link back to the owning tag, which can list this content again,
        /// is not serialized in a loop.
        /// </summary>
        [JsonIgnore]
        public ContentTagSdo Tag { get; set; }
    }
}
