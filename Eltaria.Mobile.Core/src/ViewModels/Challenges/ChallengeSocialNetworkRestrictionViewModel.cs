/*
 * Wraps a challenge restriction for display and adds the name of the social network it concerns.
 * The name is taken from either of the two social-network restriction kinds.
 */
using Eltaria.DataObject.Challenges.Restrictions;
using Eltaria.DataObject.SocialNetwork;

namespace Eltaria.Mobile.Core.ViewModels.Challenges;

public class ChallengeSocialNetworkRestrictionViewModel : ChallengeRestrictionViewModel
{
    private SocialNetworkNameSdo _socialNetworkName;
    public SocialNetworkNameSdo SocialNetworkName { get => _socialNetworkName; set => SetProperty(ref _socialNetworkName, value); }
    public ChallengeSocialNetworkRestrictionViewModel(ChallengeRestrictionSdo restriction) : base(restriction)
    {
        // The two type checks run independently. Any other restriction type leaves
        // SocialNetworkName at its default value.
        if (restriction is ChallengeSocialNetworkRestrictionSdo challengeSocialNetworkRestrictionSdo)
        {
            SocialNetworkName = challengeSocialNetworkRestrictionSdo.SocialNetworkType;
        }
        if (restriction is ChallengeTargetSocialNetworkRestrictionSdo challengeTargetSocialNetworkRestrictionSdo)
        {
            SocialNetworkName = challengeTargetSocialNetworkRestrictionSdo.SocialNetworkType;
        }
    }
}
