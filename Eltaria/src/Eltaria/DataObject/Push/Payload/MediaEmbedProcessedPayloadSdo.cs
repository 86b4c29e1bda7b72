/*
 * Plain data holder for a processed embedded media: ids, Short string, MediaStyleSdo type and
 * creation date, without the playable-since date.
 */
using System;
using Eltaria.DataObject.Media;

namespace Eltaria.DataObject.Push.Payload
{
    public class MediaEmbedProcessedPayloadSdo
    {
        public Guid MediaId { get; set; }
        public Guid OrgId { get; set; }
        public string Short { get; set; }
        public MediaStyleSdo Type { get; set; }
        public DateTime CreationDate { get; set; }
    }
}
