/*
 * Describes a channel seen across organisations. It combines its own id and name, a linked
 * CompanySdo, a separate CrossOrgChaId, and the image or colour-and-letter fields for its
 * thumbnail.
 */
using System;
using Eltaria.DataObject.Company;

namespace Eltaria.DataObject.Channel
{
    public class ChannelCrossOrgSdo
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public bool IsDisplayed { get; set; }
        public CompanySdo Company { get; set; }
        public Guid CrossOrgChaId { get; set; }
        /// <summary>
        /// DisplayImage is stored independently; nothing here ties it to ThumbnailMediaId being
        /// set.
        /// </summary>
        public bool DisplayImage { get; set; }
        public string Color { get; set; }
        public char FirstLetter { get; set; }
        public string ThumbnailTextColor { get; set; }
        public Guid? ThumbnailMediaId { get; set; }
        public string ThumbnailMediaShort { get; set; }
        public Guid? BackgroundMediaId { get; set; }
        public string BackgroundMediaShort { get; set; }
    }
}
