/*
 * Treats ChannelWithCategorySdo items as equal when their ChannelId values match, for
 * de-duplicating by channel.
 */
using System.Collections.Generic;

namespace Eltaria.DataObject.ChannelCategory
{
    public class ChannelWithCategorySdoComparerChaId : IEqualityComparer<ChannelWithCategorySdo>
    {
        public bool Equals(ChannelWithCategorySdo a, ChannelWithCategorySdo b)
        {
            // Every other field is ignored, and a null argument throws.
            return a.ChannelId == b.ChannelId;
        }

        public int GetHashCode(ChannelWithCategorySdo obj)
        {
            return obj.ChannelId.GetHashCode();
        }
    }
}
