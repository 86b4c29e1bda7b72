/*
 * Wraps participating-user data objects in view models that each keep a reference to the challenge
 * detail view model that owns them.
 */
using System.Collections.Generic;
using System.Linq;
using Eltaria.Mobile.Core.ViewModels.Challenges;
using Eltaria.DataObject.Challenges;

namespace Eltaria.Mobile.Core.Extensions
{
    public static class ChallengeParticipatingUserSdoExtensions
    {
        /// <summary>
        /// There is no ToList here, so the result is lazy and each enumeration creates fresh view
        /// model instances.
        /// </summary>
        public static IEnumerable<ChallengeParticipatingUserViewModel> ToParticipatingUserViewModels(this IEnumerable<ChallengeParticipatingUserSdo> users, ChallengeDetailViewModel parent)
            => users.Select(u => u.ToParticipatingUserViewModel(parent));

        public static ChallengeParticipatingUserViewModel ToParticipatingUserViewModel(this ChallengeParticipatingUserSdo user, ChallengeDetailViewModel parent)
            => new ChallengeParticipatingUserViewModel(parent, user);
    }
}
