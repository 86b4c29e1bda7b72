/*
 * Controller response describing a reward configuration through an id, threshold and maximum
 * points, lists of action-value settings, descriptions, two percentages, formatted text and a
 * provider name.
 */
using System;
using System.Collections.Generic;

using Eltaria.DataObject.Rewards;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;

namespace Eltaria.DataObject.WebAPI.ApiResponses.Reward
{
    public class RewardConfigResponsePcl : ControllerResponsePcl
    {
        public Guid Id { get; set; }

        public int ThresholdPoint { get; set; }

        public int MaxPoint { get; set; }

        /// <summary>
        /// Kept as lists of key-value pairs rather than dictionaries, so the same action may appear
        /// more than once and the insertion order is preserved.
        /// </summary>
        public List<KeyValuePair<RewardSocialActionSdo, RewardSocialActionValueSdo>> SocialActionConfigs { get; set; }

        public List<KeyValuePair<RewardSocialActionSdo, RewardSocialActionValueSdo>> OtherActionsConfigs { get; set; }

        public RewardConfigurationDescriptionSdo ConfigsDescriptions { get; set; }

        public double PercentageThreeshold { get; set; }

        public double PercentageFromMax { get; set; }

        public string FormattedTextRewardInformation { get; set; }

        public string ProviderNameString { get; set; }
    }
}
