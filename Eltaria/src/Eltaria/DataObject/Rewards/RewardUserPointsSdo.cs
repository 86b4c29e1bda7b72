/*
 * One reward points award: the user and the points earned, the social action behind it, the date
 * given, and whether the provider bonus was applied, kept both as a flag and as a display string.
 * It also holds the action type text, an information text and a link to view the post.
 */
using Eltaria.DataObject.User;
using System;

namespace Eltaria.DataObject.Rewards
{
    public class RewardUserPointsSdo
    {
        public RewardUserPointsSdo()
        {

        }

        public Guid UserId { get; set; }
        public UserLightSdo UserSdo { get; set; }
        public int RewardPointsEarned { get; set; }

        public Guid SacId { get; set; }
        public RewardSocialActionSdo SocialAction { get; set; }

        public Guid CopId { get; set; }
        public DateTime GivenDate { get; set; }
        public string BonusGivenOnProviderString { get; set; }
        public bool BonusGivenOnProvider { get; set; }
        public string SocialActionType { get; set; }
        public string InformationsPoints { get; set; }

        public string ViewPostUrl { get; set; }
    }
}
