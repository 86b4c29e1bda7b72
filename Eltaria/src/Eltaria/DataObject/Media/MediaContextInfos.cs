/*
 * Upload context for media; each new instance gets a random GroupId, an empty endpoint and the
 * current UTC time.
 */
using System;

namespace Eltaria.DataObject.Media
{
    public class MediaContextInfos
    {
        public Guid GroupId { get; set; } = Guid.NewGuid();
        public string ContainerEndpoint { get; set; } = string.Empty;
        public StorageSourceTypeSdo StorageType { get; set; }
        public DateTime UploadDate { get; set; } = DateTime.UtcNow;
    }
}
