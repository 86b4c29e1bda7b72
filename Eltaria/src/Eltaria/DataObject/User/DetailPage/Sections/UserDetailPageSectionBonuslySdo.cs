/*
 * Points section of a user detail page: a list of config items plus this month's points, the
 * current balance, percentages, a preformatted summary text and a flag for whether the feature is
 * on.
 */
using Eltaria.DataObject.Bonusly;

namespace Eltaria.DataObject.User.DetailPage.Sections
{
    public class UserDetailPageSectionBonuslySdo : UserDetailPageSectionListSdo<BonuslyConfigSdo>
    {
        public override UserDetailPageSectionKeySdo UserDetailPageSectionKeySdo => UserDetailPageSectionKeySdo.Bonusly;
        public string UserCulture { get; set; }
        public int DayLeftBeforeRefresh { get; set; }
        public int PointEarnedThisMonth { get; set; }
        public int PointOnBonusly { get; set; }
        public double PercentageFromMax { get; set; }
        public double PercentageThreeshold { get; set; }
        public bool HasPointEarnedThisMonth { get; set; }
        public string FormattedTextBonuslyInformation { get; set; }
        public bool BonuslyActivated { get; set; }
    }
}
