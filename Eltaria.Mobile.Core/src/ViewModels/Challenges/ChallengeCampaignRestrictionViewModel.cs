/*
 * Wraps a challenge restriction for binding. When the restriction is the campaign kind, its
 * campaign type is copied into a property that raises change notifications. Any other restriction
 * leaves CampaignType at its default value.
 */
using Eltaria.DataObject.Campaign;
using Eltaria.DataObject.Challenges.Restrictions;

namespace Eltaria.Mobile.Core.ViewModels.Challenges
{
    public class ChallengeCampaignRestrictionViewModel : ChallengeRestrictionViewModel
    {
        private TypeCampaignSdo _campaignType;

        public TypeCampaignSdo CampaignType
        {
            get => _campaignType;
            set => SetProperty(ref _campaignType, value);
        }
        
        public ChallengeCampaignRestrictionViewModel(ChallengeRestrictionSdo restriction) : base(restriction)
        {
            if (restriction is ChallengeCampaignRestrictionSdo campaignRestrictionSdo)
            {
                CampaignType = campaignRestrictionSdo.CampaignType;
            }
        }
    }
}
