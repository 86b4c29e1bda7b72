/*
 * A reduced channel record with identity, access flags, colours, media ids and per-culture
 * Contents.
 */
using System;
using System.Collections.Generic;
using Eltaria.DataObject.Channel.ChannelContent;

namespace Eltaria.DataObject.Channel
{
    public class ChannelLightSdo
    {
        public ChannelLightSdo()
        {
        }

        public Guid Id { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// IsRestrictedToAudience and IsRestrictedAccess are separate flags; neither is derived
        /// from the other.
        /// </summary>
        public bool IsRestrictedToAudience { get; set; }

        public bool IsPublic { get; set; }

        public bool IsRestrictedAccess { get; set; }

        public bool IsCrossOrg { get; set; }

        public string Color { get; set; }

        public string TextColor { get; set; }

        public bool DisplayColor { get; set; }

        /// <summary>
        /// Supplied by the caller; unlike ChannelContentSdo.GetFirstLetter, nothing here computes
        /// it from Name.
        /// </summary>
        public char FirstLetter { get; set; }

        public bool IsForcedInMyNews { get; set; }

        public bool IsHiddenByCrossOrgAdmin { get; set; }
        public string Description { get; set; }
        public Guid? MediaId { get; set; }
        public string MediaShort { get; set; }
        public Guid? BackgroundMediaId { get; set; }
        public string BackgroundMediaShort { get; set; }
        public DateTime UpdatedDate { get; set; }
        /// <summary>
        /// Contents has no initializer, so it stays null until set. Unlike ChannelSdo.Contents, it
        /// needs a null check before being queried.
        /// </summary>
        public List<ChannelContentSdo> Contents { get; set; }
    }
}
