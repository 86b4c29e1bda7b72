/*
 * Records the points a user earned for a social action in a company, with the date they were
 * given. It also holds whether they reached Bonusly, as a flag and as display text, plus display
 * strings for the action type, point details and a post link.
 */
using Eltaria.DataObject.User;
using System;

namespace Eltaria.DataObject.Bonusly
{
    public class BonuslyUserPointsSdo
    {

        public BonuslyUserPointsSdo()
        {

        }

        public Guid UserId { get; set; }

        public UserLightSdo UserSdo { get; set; }

        public int BonuslyPointsEarned { get; set; }

        public Guid SacId { get; set; }

        public BonuslySocialActionSdo SocialAction { get; set; }

        public Guid CopId { get; set; }
        public DateTime GivenDate { get; set; }

        public string BonusGivenOnBonuslyString { get; set; }

        public bool BonusGivenOnBonusly { get; set; }

        public string SocialActionType { get; set; }

        public string InformationsPoints { get; set; }

        public string ViewPostUrl { get; set; }

    }
}
