/*
 * Display subset of a channel category, as built by ChannelCategorySdo.ToLight: id, name, colours,
 * light-display flag and position.
 */
using System;

namespace Eltaria.DataObject.ChannelCategory
{
    public class CategoryLightSdo
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string BgColor { get; set; }
        public string TextColor { get; set; }
        public bool IsLightDisplay { get; set; }
        public int Position { get; set; }
    }
}
