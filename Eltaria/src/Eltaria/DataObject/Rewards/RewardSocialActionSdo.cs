using Eltaria.DataObject.SocialActions;
using Eltaria.DataObject.SocialNetwork;
using System;

namespace Eltaria.DataObject.Rewards
{
    /// <summary>
    /// A social action that can earn reward points.
    /// </summary>
    public class RewardSocialActionSdo 
    {
        public RewardSocialActionSdo()
        {

        }


        public Guid ActionId { get; set; }
        public SocialNetworkNameSdo NetworkName { get; set; }
        public SocialActionTypeSdo SocialActionType { get; set; }

        /// <summary>
        /// Property used to get SocialActionType formatted for Reward Config usage
        /// </summary>
        public string FormattedSocialActionType { get; set; }
        /// <summary>
        /// Property used to get SocialActionType formatted for Admin Points configuration usage
        /// </summary>
        public string FormattedAdminActionType { get; set; }

    }
}
