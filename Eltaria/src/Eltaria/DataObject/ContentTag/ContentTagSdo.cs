/*
 * Describes a content tag with its per-culture names and picks the name for a requested culture,
 * falling back to the entry flagged as default.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Eltaria.DataObject.ContentTag
{
    public class ContentTagSdo
    {
        [JsonProperty("id")]
        public Guid Id { get; set; }
        [JsonProperty("creationDate")]
        public DateTime CreationDate { get; set; }
        [JsonProperty("isManuallyCreated")]
        public bool IsManuallyCreated { get; set; }
        [JsonProperty("owningCompanyId")]
        public Guid? OwningCompanyId { get; set; }
        [JsonProperty("creatorId")]
        public Guid? CreatorId { get; set; }

        [JsonProperty("contentTagContents")]
        public IEnumerable<ContentTagContentSdo> ContentTagContents { get; set; }

        /// <summary>
        /// Computed from ContentTagContents, so it is not written to JSON.
        /// </summary>
        [JsonIgnore]
        public ContentTagContentSdo DefaultContent
        {
            get
            {
                // The first entry flagged IsDefault, or null if none is flagged.
                return ContentTagContents.Where(c => c.IsDefault).FirstOrDefault();
            }
        }

        public ContentTagContentSdo GetContent(string culture)
        {
            // Culture names are compared case-insensitively, so "FR-fr" finds "fr-FR"; no prefix
            // fallback is tried, so "fr" does not match "fr-FR".
            var result = ContentTagContents.Where(c => c.CultureName.ToLowerInvariant() == culture.ToLowerInvariant()).FirstOrDefault();
            // With no match the default entry is returned, and that can itself be null.
            if (result == null)
            {
                return DefaultContent;
            }
            else
            {
                return result;
            }
        }
    }
}
