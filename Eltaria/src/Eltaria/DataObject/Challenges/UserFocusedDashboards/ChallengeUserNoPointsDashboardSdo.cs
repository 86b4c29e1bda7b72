/*
 * Dashboard payload whose constructor tags it UserHasNoPoints; instead of a participating user, it
 * carries a title, a text and an extra teaser string.
 */
namespace Eltaria.DataObject.Challenges.UserFocusedDashboards
{
    public class ChallengeUserNoPointsDashboardSdo : ChallengeUserFocusedDashboardSdo
    {
        public ChallengeUserNoPointsDashboardSdo()
        {
            Type = ChallengeUserFocusedDashboardTypeSdo.UserHasNoPoints;
        }

        public string Title { get; set; }
        public string Text { get; set; }
        public string Teaser { get; set; }
    }
}
