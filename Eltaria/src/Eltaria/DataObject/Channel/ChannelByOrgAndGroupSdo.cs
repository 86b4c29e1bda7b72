/*
 * Describes one channel as a flat set of fields: name, organisation, thumbnail and background
 * media, colours, position, and visibility and audience flags. ShouldDisplayColor is derived from
 * ThumbnailMediaId alone.
 */
using System;
using Newtonsoft.Json;

namespace Eltaria.DataObject.Channel
{
    public class ChannelByOrgAndGroupSdo
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public Guid? OrganizationId { get; set; }
        public string ThumbnailUrl { get; set; }
        public Guid? ThumbnailMediaId { get; set; }
        public string ThumbnailMediaShort { get; set; }
        public bool DisplayColor { get; set; }
        public string Color { get; set; }
        public string BackgroundColor { get; set; }
        public string TextColor { get; set; }
        /// <summary>
        /// Stored as supplied; nothing here derives it from Name, so an unset value is '\0'.
        /// </summary>
        public char FirstLetter { get; set; }
        public int Position { get; set; }
        public bool IsPublic { get; set; }
        public bool IsSlideshowEnabled { get; set; }
        public string Description { get; set; }
        public DateTime UpdatedDate { get; set; }
        public bool IsRestrictedToUserGroups { get; set; }
        public bool IsRestrictedAccess { get; set; }
        public Guid? BackgroundMediaId { get; set; }
        public string BackgroundMediaShort { get; set; }
        public string BackgroundUrl { get; set; }

        public bool IsCrossOrgChannel { get; set; }
        public bool IsForcedInMyNews { get; set; }
        public bool UserIsInChannelAudience { get; set; }
        public bool SubscribeAllUsers { get; set; }
        public Guid? AudienceRuleId { get; set; }
        /// <summary>
        /// Returns true only when ThumbnailMediaId is null. The stored DisplayColor flag is not
        /// consulted, so the two can disagree. For example, a channel with DisplayColor false and
        /// no thumbnail id still returns true.
        /// </summary>
        public bool ShouldDisplayColor()
        {
            return ThumbnailMediaId == null;
        }
    }
}
