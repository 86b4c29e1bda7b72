/*
 * Wraps each challenge restrictions block data object in a ChallengeRestrictionsBlockViewModel,
 * either singly or as an eagerly built list.
 */
using System.Collections.Generic;
using System.Linq;
using Eltaria.DataObject.Challenges;
using Eltaria.Mobile.Core.ViewModels.Challenges;

namespace Eltaria.Mobile.Core.Extensions
{
    public static class ChallengeRestrictionsBlockSdoExtensions
    {
        /// <summary>
        /// ToList materializes the sequence, so each block view model is created only once.
        /// </summary>
        public static IEnumerable<ChallengeRestrictionsBlockViewModel> ToViewModels(this IEnumerable<ChallengeRestrictionsBlockSdo> restrictions)
            => restrictions.Select(ToViewModel).ToList();

        public static ChallengeRestrictionsBlockViewModel ToViewModel(this ChallengeRestrictionsBlockSdo restriction)
            => new ChallengeRestrictionsBlockViewModel(restriction);
    }
}
