using System;

namespace Eltaria.DataObject.Rewards
{
    /// <summary>
    /// Points given once ActionCount actions of one kind are done.
    /// </summary>
    public class RewardSocialActionValueSdo
    {
        public RewardSocialActionValueSdo()
        {

        }

        public Guid RewardConfigurationId { get; set; }
        public int ActionCount { get; set; }
        public int PointsReward { get; set; }

        public DateTime CreationDate { get; set; }
        public DateTime UpdateDate { get; set; }
        public Guid CreatorId { get; set; }
        public Guid UpdaterId { get; set; }

        /// <summary>
        /// Property used to get reward formatted for Reward Config usage
        /// </summary>
        public string FormattedText { get; set; }

        /// <summary>
        /// Property used to get the number of needed to do before getting points
        /// </summary>
        public int ActionLeftBeforePoints { get; set; }
        public string FormattedActionLeftBeforePoints { get; set; }
    }
}
