/*
 * Describes where and how to upload a media file: the storage type, the container and media
 * endpoints, and a SAS key.
 */
using Eltaria.DataObject.Media;
using System;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Media
{
    public class MediaUploadInfos
    {
        public StorageSourceTypeSdo StorageType { get; set; }

        public String ContainerEndpoint { get; set; }

        public String MediaEndpoint { get; set; }

        public String SasKey { get; set; }

        /// <summary>
        /// Each new instance gets a fresh GroupId and the current UTC time unless a caller
        /// overwrites them.
        /// </summary>
        public Guid GroupId { get; set; } = Guid.NewGuid();

        public DateTime UploadDate { get; set; } = DateTime.UtcNow;
    }
}
