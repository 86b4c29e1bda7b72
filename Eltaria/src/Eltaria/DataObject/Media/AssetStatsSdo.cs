/*
 * Describes one asset statistics event as a JSON-serializable record: ids, device, media type,
 * context, live flag, progress, seen seconds and hashes. Enum properties are written as their
 * names through StringEnumConverter. The event time appears in JSON as Unix seconds under the name
 * Date, through DateAsTimestamp. The DateTime Date property stays out of the JSON and defaults to
 * the UTC time of construction.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Eltaria.DataObject.ApiClients;
using Eltaria.DataObject.EngagementPushCampaigns;
using Eltaria.DataObject.Posts.Post;

namespace Eltaria.DataObject.Media
{
    public class AssetStatsSdo
    {
        public Guid CopId { get; set; }
        public Guid? UsrId { get; set; }
        [JsonConverter(typeof(StringEnumConverter))]
        public DeviceName Device { get; set; }
        public Guid? VersionId { get; set; }
        public Guid? MobileAppId { get; set; }
        [JsonConverter(typeof(StringEnumConverter))]
        public AssetStatTypeSdo AssetStatType { get; set; }
        [JsonConverter(typeof(StringEnumConverter))]
        public MediaTypeSdo MediaType { get; set; }
        [JsonConverter(typeof(StringEnumConverter))]
        public AssetStatContextSdo Context { get; set; }
        public bool IsLive { get; set; }

        /// <summary>
        /// Cet timestamp est généré pour l'interopérabilité avec la BDD1 (AllSeen)
        /// </summary>
        [JsonProperty("Date")]
        public long DateAsTimestamp
        {
            // DateTimeOffset reads a Date whose Kind is not Utc as local time, and
            // ToUnixTimeSeconds drops fractions, so 1970-01-01 00:01:40.900 UTC gives 100.
            get => new DateTimeOffset(Date).ToUnixTimeSeconds();
            set
            { 
                // Rebuilds Date from the Unix epoch in UTC, so 100 becomes 00:01:40 with Kind Utc;
                // seconds dropped on write are not restored.
                var d = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                d = d.AddSeconds(value);
                Date = d;
            }
        }

        /// <summary>
        /// Without this both members would map to the JSON name Date.
        /// </summary>
        [JsonIgnore]
        public DateTime Date { get; set; } = DateTime.UtcNow;
        public Guid? MedId { get; set; }
        public string Provider { get; set; }
        public Guid? MediaLibFolderId { get; set; }
        public Guid? PotId { get; set; }
        public Guid? ChaId { get; set; }
        public Guid? SacId { get; set; }
        public Guid? PscId { get; set; }
        public byte? Progress { get; set; }
        public uint? SeenSeconds { get; set; }
        public string SecureHash { get; set; }
        public string SecureHashBaseSrc { get; set; }
        public Guid? SegGroupId { get; set; }
    }
}
