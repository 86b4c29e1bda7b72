/*
 * Rewards section of a user detail page: a list of reward configs plus this month's points, the
 * balance, percentages, a preformatted summary text and an activation flag. Unlike the points
 * section, the balance here is a double.
 */
using Eltaria.DataObject.Rewards;

namespace Eltaria.DataObject.User.DetailPage.Sections
{
    public class UserDetailPageSectionPanopliSdo : UserDetailPageSectionListSdo<RewardConfigSdo>
    {
        public override UserDetailPageSectionKeySdo UserDetailPageSectionKeySdo => UserDetailPageSectionKeySdo.Panopli;
        public string UserCulture { get; set; }
        public int DayLeftBeforeRefresh { get; set; }
        public int PointEarnedThisMonth { get; set; }
        public double PointOnPanopli { get; set; }
        public double PercentageFromMax { get; set; }
        public double PercentageThreeshold { get; set; }
        public bool HasPointEarnedThisMonth { get; set; }
        public string FormattedTextPanopliInformation { get; set; }
        public bool IsActivated { get; set; }
    }
}
