/*
 * Converts kudos data objects into view models, with each pair made of a list method that maps
 * every element through its single-item counterpart. Light users and kudos recipients both end up
 * as KudosUserViewModel. Detail items are built around a user view model supplied by the caller.
 */
using Eltaria.DataObject.Kudos;
using Eltaria.DataObject.User;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.ViewModels.Kudos;
using System.Collections.Generic;
using System.Linq;

namespace Eltaria.Mobile.Core.Extensions
{
    public static class KudosExtensions
    {
        public static IEnumerable<KudosViewModel> ToViewModels(this IEnumerable<KudosLightSdo> kudos)
        {
            // Unlike the invitation filter mapper, each list method here passes its source through
            // Safe() before Select. ToList fixes the result, so enumerating it twice reuses the
            // same view models.
            return kudos.Safe().Select(k => k.ToViewModel()).ToList();
        }

        public static KudosViewModel ToViewModel(this KudosLightSdo kudos)
        {
            return new KudosViewModel(kudos);
        }
        
        public static IEnumerable<KudosUserViewModel> ToViewModels(this IEnumerable<UserLightSdo> users)
        {
            return users.Safe().Select(u => u.ToViewModel()).ToList();
        }

        public static KudosUserViewModel ToViewModel(this UserLightSdo user)
        {
            return new KudosUserViewModel(user);
        }
        
        /// <summary>
        /// Recipients map to the same KudosUserViewModel type as light users, through a different
        /// constructor overload.
        /// </summary>
        public static IEnumerable<KudosUserViewModel> ToViewModels(this IEnumerable<KudosRecipientSdo> users)
        {
            return users.Safe().Select(u => u.ToViewModel()).ToList();
        }

        public static KudosUserViewModel ToViewModel(this KudosRecipientSdo user)
        {
            return new KudosUserViewModel(user);
        }
        
        public static IEnumerable<KudosReceivedViewModel> ToViewModels(this IEnumerable<AggregatedUserKudosLightSdo> kudos)
        {
            return kudos.Safe().Select(u => u.ToViewModel()).ToList();
        }

        public static KudosReceivedViewModel ToViewModel(this AggregatedUserKudosLightSdo kudo)
        {
            return new KudosReceivedViewModel(kudo);
        }
        
        /// <summary>
        /// The one user view model passed in is shared by every detail item produced, not copied
        /// per item.
        /// </summary>
        public static IEnumerable<KudosDetailItemViewModel> ToViewModels(this IEnumerable<UserKudosAttributionLightSdo> kudos, KudosUserViewModel user)
        {
            return kudos.Safe().Select(u => u.ToViewModel(user)).ToList();
        }

        public static KudosDetailItemViewModel ToViewModel(this UserKudosAttributionLightSdo kudo, KudosUserViewModel user)
        {
            return new KudosDetailItemViewModel(kudo, user);
        }
    }
}
