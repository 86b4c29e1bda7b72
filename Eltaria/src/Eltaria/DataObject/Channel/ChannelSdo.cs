/*
 * Abstract base for a full channel record. JSON is read through ChannelConverter, which builds
 * ColoredChannelSdo or PicturedChannelSdo from the Type value. GetContent resolves localised data
 * from Contents: an exact CultureName match first, then the first entry marked IsDefault. GetName,
 * GetDescription and GetThumbnailId use the channel's own Name, Description and ThumbnailMediaId
 * only when neither entry exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Eltaria.DataObject.Channel.ChannelContent;

namespace Eltaria.DataObject.Channel
{
    [JsonConverter(typeof(ChannelConverter))]
    public abstract class ChannelSdo
    {
        public Guid Id { get; set; }
        public bool IsMyEltariaChannel { get; set; }
        public bool IsNewsChannel { get; set; }
        public bool IsBuzzChannel { get; set; }
        public bool IsMyBookmarksChannel { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public Guid CompanyId { get; set; }
        public Guid? AudienceId { get; set; }
        public DateTime UpdatedDate { get; set; }
        public string ChannelPictureUrl { get; set; }
        public Guid? ThumbnailMediaId { get; set; }
        public Guid? BackgroundMediaId { get; set; }
        /// <summary>
        /// Each subclass fixes this value, and it is the value ChannelConverter reads back to pick
        /// the subclass.
        /// </summary>
        public abstract ChannelTypeSdo Type { get; }
        public bool DisplayColor { get; set; }
        public string ThumbnailBackgroundColor { get; set; }
        public string LetterColor { get; set; }
        public string DefaultGlobalChannelPicture { get; set; }
        public Guid? MediaId { get; set; }
        public string MediaShort { get; set; }
        public string BackgroundMediaShort { get; set; }
        public int Position { get; set; }
        /// <summary>
        /// Starts as an empty list so GetContent works on a fresh instance. Assigning null would
        /// make every Get method throw.
        /// </summary>
        public List<ChannelContentSdo> Contents { get; set; } = new List<ChannelContentSdo>();
        public char FirstLetter { get; set; }
        public bool IsInMyEltaria { get; set; }
        public bool UserIsInChannelAudience { get; set; }
        public bool IsRestrictedToUserGroups { get; set; }
        public bool IsRestrictedAccess { get; set; }
        public bool IsForcedInMyNews { get; set; }

        /// <summary>
        /// If a content entry is found, its Name is returned even when null or empty; the channel
        /// Name is used only when no entry matches.
        /// </summary>
        public string GetName(string culture = "en")
        {
            var content = GetContent(culture);
            if (content == null)
            {
                return Name;
            }

            return content.Name;
        }

        public string GetDescription(string culture = "en")
        {
            var content = GetContent(culture);
            if (content == null)
            {
                return Description;
            }

            return content.Description;
        }

        /// <summary>
        /// Culture matching is an exact, case-sensitive string comparison, so with the default "en"
        /// an entry named "en-US" does not match. When several entries share the culture or are
        /// marked IsDefault, the first in list order wins.
        /// </summary>
        public ChannelContentSdo GetContent(string culture = "en")
        {
            var content = Contents.Where(con => con.CultureName == culture).FirstOrDefault();
            if (content == null)
            {
                content = Contents.FirstOrDefault(con => con.IsDefault);
            }

            return content;
        }

        /// <summary>
        /// A found entry's MediaId is returned even when it is null; ThumbnailMediaId is used only
        /// when GetContent returns nothing.
        /// </summary>
        public Guid? GetThumbnailId(string culture = "en")
        {
            var content = GetContent(culture);
            if (content == null)
            {
                return ThumbnailMediaId;
            }

            return content.MediaId;
        }
    }

    public class ColoredChannelSdo : ChannelSdo
    {
        public string Color { get; set; }
        /// <summary>
        /// Redeclares FirstLetter and hides the base property, so code holding a ChannelSdo
        /// reference reads and writes a different value than code holding a ColoredChannelSdo.
        /// </summary>
        public char FirstLetter { get; set; }

        /// <summary>
        /// ChannelConverter maps a JSON Type of Colored back to this class.
        /// </summary>
        public override ChannelTypeSdo Type => ChannelTypeSdo.Colored;
    }
}
