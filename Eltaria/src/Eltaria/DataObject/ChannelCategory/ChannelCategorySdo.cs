/*
 * A channel category with audit fields, display settings and its ChannelLightSdo list. IsAllCat
 * recognises the all-categories entry by name, and ToLight copies the display fields into a
 * CategoryLightSdo.
 */
using System;
using System.Collections.Generic;
using Eltaria.DataObject.Channel;

namespace Eltaria.DataObject.ChannelCategory
{
    public class ChannelCategorySdo
    {
        public const string CATEGORY_ALL_NAME = "allcategories";

        public Guid Id { get; set; }
        public Guid CompanyId { get; set; }
        public string Name { get; set; }
        public string BgColor { get; set; }
        public string TextColor { get; set; }
        public bool IsLightDisplay { get; set; }
        public int Position { get; set; }
        public DateTime CreationDate { get; set; }
        public Guid CreatorId { get; set; }
        public DateTime UpdateDate { get; set; }
        public Guid EditorId { get; set; }
        public bool IsDeleted { get; set; }

        /// <summary>
        /// Starts empty so an unset category enumerates no channels.
        /// </summary>
        public IEnumerable<ChannelLightSdo> ChannelList { get; set; } = new List<ChannelLightSdo>();

        /// <summary>
        /// Exact, case-sensitive comparison with CATEGORY_ALL_NAME, so a Name of "AllCategories"
        /// returns false.
        /// </summary>
        public bool IsAllCat()
        {
            return Name == CATEGORY_ALL_NAME;
        }

        /// <summary>
        /// CompanyId, the creation and update fields, IsDeleted and ChannelList are not copied.
        /// </summary>
        public CategoryLightSdo ToLight()
        {
            return new CategoryLightSdo
            {
                BgColor = BgColor,
                Id = Id,
                IsLightDisplay = IsLightDisplay,
                Name = Name,
                Position = Position,
                TextColor = TextColor
            };
        }
    }
}
