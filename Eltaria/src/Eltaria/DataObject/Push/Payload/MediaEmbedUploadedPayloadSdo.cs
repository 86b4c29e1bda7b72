/*
 * Describes an uploaded media item: the media, creator and OrgId ids, a long file size, the Short
 * string, MIME type, internal flag, media style, and creation and upload times.
 */
namespace Eltaria.DataObject.Push.Payload
{
    using System;
    using Media;

    public class MediaEmbedUploadedPayloadSdo
    {
        public Guid MediaId { get; set; }
        public Guid CreatorId { get; set; }
        public Guid OrgId { get; set; }
        public long FileSize { get; set; }
        public string Short { get; set; }
        public string MimeType { get; set; }
        public bool IsInternal { get; set; }
        public MediaStyleSdo Type { get; set; }
        public DateTime CreationDate { get; set; }
        public DateTime UploadedAt { get; set; }
    }
}
