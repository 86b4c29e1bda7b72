/*
 * Picks the view model class for a challenge restriction from its Type, so campaign, social
 * network and group restrictions get their own view models while other types use the base view
 * model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Eltaria.DataObject.Challenges;
using Eltaria.DataObject.Challenges.Restrictions;
using Eltaria.Mobile.Core.ViewModels.Challenges;

namespace Eltaria.Mobile.Core.Extensions
{
    public static class ChallengeRestrictionSdoExtensions
    {
        public static IEnumerable<ChallengeRestrictionViewModel> ToViewModels(this IEnumerable<ChallengeRestrictionSdo> restriction)
            => restriction.Select(ToViewModel).ToList();

        public static ChallengeRestrictionViewModel ToViewModel(this ChallengeRestrictionSdo restriction)
        {
            // SocialNetwork and TargetSocialNetwork share one view model. Any type not listed here
            // reaches the default branch and gets the plain ChallengeRestrictionViewModel.
            switch (restriction.Type)
            {
                case ChallengeRestrictionTypeSdo.Campaign:
                    return new ChallengeCampaignRestrictionViewModel(restriction);
                case ChallengeRestrictionTypeSdo.SocialNetwork:
                case ChallengeRestrictionTypeSdo.TargetSocialNetwork:
                    return new ChallengeSocialNetworkRestrictionViewModel(restriction);
                case ChallengeRestrictionTypeSdo.Group:
                    return new ChallengeGroupRestrictionViewModel(restriction);
                default:
                    return new ChallengeRestrictionViewModel(restriction);
            }
        }
    }
}
