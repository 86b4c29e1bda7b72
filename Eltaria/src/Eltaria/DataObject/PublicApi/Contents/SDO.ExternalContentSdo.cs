/*
 * Data shapes for external and internal contents, each holding per-language entries, target
 * channel Guids, an optional audience Guid and a date. External contents add a URL plus sharing,
 * official and comment flags. Internal per-language entries add a summary and an optional media
 * Guid. Nothing here checks the entries, so empty arrays or several IsDefault entries are
 * accepted.
 */
using System;

namespace Eltaria.DataObject.PublicApi.Contents
{
    public class ExternalContentSdo
    {
        public Guid Id { get; set; }
        public LocalizedExternalContentSdo[] Contents { get; set; }
        public string ContentUrl {get; set;}
        public Guid[] ChannelIds { get; set; }
        public Guid? AudienceId { get; set; }
        public bool IsShareable { get; set; }
        public bool IsOfficialContent { get; set; }
        public bool AreCommentsAuthorized { get; set; }
        /// <summary>
        /// Set to the UTC time at which the object is built, but a caller or deserializer can still
        /// assign null.
        /// </summary>
        public DateTime? Date { get; set; } = DateTime.UtcNow;
    }

    public class InternalContentSdo
    {
        public Guid Id { get; set; }
        public LocalizedInternalContentSdo[] Contents { get; set; }
        public Guid[] ChannelIds { get; set; }
        public Guid? AudienceId { get; set; }
        /// <summary>
        /// Has the same UTC-at-construction default as ExternalContentSdo.Date.
        /// </summary>
        public DateTime? Date { get; set; } = DateTime.UtcNow;
    }

    public class LocalizedExternalContentSdo
    {
        public string Language { get; set; }
        public bool IsDefault { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string ProposedCommentForSharing { get; set; }
    }

    public class LocalizedInternalContentSdo
    {
        public string Language { get; set; }
        public bool IsDefault { get; set; }
        public string Title { get; set; }
        public string Summary { get; set; }
        public string Description { get; set; }
        public Guid? MediaId { get; set; }
    }
}
