/*
 * A reward configuration as exchanged with the admin side. It holds the provider, the segmentation
 * groups with a current group and optional audience, a point threshold with an overall cap and
 * per-source caps, provider credentials, point rules per social action, and localized
 * descriptions.
 */
using Eltaria.DataObject.Language;
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.Rewards
{
    public class RewardConfigSdo
    {
        public RewardConfigSdo()
        {

        }


        public ProviderRewardNameSdo ProviderNameSdo { get; set; }

        public Guid Id { get; set; }
        public List<UserGroup.SegmentationGroupSdo> ConfigGroups { get; set; }
        public Guid CurrentGroup { get; set; }
        public Guid? Audience { get; set; }
        public int ThresholdPoint { get; set; }
        public int MaxPoint { get; set; }
        public int MaxPointBadge { get; set; }
        public int MaxPointQuiz { get; set; }
        public int MaxPointSurvey { get; set; }
        public int MaxPointCTA { get; set; }
        public string APIKey { get; set; }
        public string GiverEmail { get; set; }

        /// <summary>
        /// This is a list of pairs rather than a dictionary, so order is kept and the same action
        /// may appear more than once.
        /// </summary>
        public List<KeyValuePair<RewardSocialActionSdo, RewardSocialActionValueSdo>> SocialActionRewardConfigs { get; set; }
        public List<RewardConfigurationDescriptionSdo> ConfigsDescriptions { get; set; }

        public bool IsActivated { get; set; }
        public ProviderRewardNameSdo ProviderName { get; set; }

        public string ProviderNameString { get; set; }

    }
}
