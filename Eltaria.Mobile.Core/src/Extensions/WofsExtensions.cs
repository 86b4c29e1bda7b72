/*
 * Maps wall of fame data objects to three kinds of view model: badge items that keep their parent
 * badges view model, front items, and detail user rows that carry a flag for showing the rank.
 * Each list method runs its input through Safe(), maps every element with the matching single-item
 * method and materialises the result with ToList.
 */
using System.Collections.Generic;
using System.Linq;
using Eltaria.DataObject.WallOfFame;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.ViewModels.Badges;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Badges;

namespace Eltaria.Mobile.Core.Extensions
{
    public static class WofsExtensions
    {
        /// <summary>
        /// Every badge item receives the same parent view model.
        /// </summary>
        public static IEnumerable<WofBadgeItemViewModel> ToViewModels(this IEnumerable<WallOfFameFrontItemSdo> wofsBadges, WallOfFameBadgesViewModel parent)
        {
            return wofsBadges.Safe()
                             .Select(u => u.ToViewModel(parent))
                             .ToList();
        }

        /// <summary>
        /// Parent is passed to the constructor first, the reverse of this method's parameter order.
        /// </summary>
        public static WofBadgeItemViewModel ToViewModel(this WallOfFameFrontItemSdo member, WallOfFameBadgesViewModel parent)
        {
            return new WofBadgeItemViewModel(parent, member);
        }

        /// <summary>
        /// WallOfFameFrontItem has no ViewModel suffix, but it is what this overload produces for
        /// each front data object.
        /// </summary>
        public static IEnumerable<WallOfFameFrontItem> ToViewModels(this IEnumerable<WallOfFameFrontSdo> wofs)
        {
            return wofs.Safe()
                       .Select(u => u.ToViewModel())
                       .ToList();
        }

        public static WallOfFameFrontItem ToViewModel(this WallOfFameFrontSdo parent)
        {
            return new WallOfFameFrontItem(parent);
        }

        /// <summary>
        /// The same displayRank value is applied to every user in the list.
        /// </summary>
        public static IEnumerable<WallOfFameDetailUserViewModel> ToViewModels(this IEnumerable<WallOfFameUserSdo> wofsBadges, bool displayRank)
        {
            return wofsBadges.Safe()
                             .Select(u => u.ToViewModel(displayRank))
                             .ToList();
        }

        public static WallOfFameDetailUserViewModel ToViewModel(this WallOfFameUserSdo data, bool displayRank)
        {
            return new WallOfFameDetailUserViewModel(data, displayRank);
        }
    }
}
