/*
 * Dashboard payload whose constructor tags it User1st; it carries a title, a text and a single
 * participating user.
 */
namespace Eltaria.DataObject.Challenges.UserFocusedDashboards
{
    public class ChallengeUser1stDashboardSdo : ChallengeUserFocusedDashboardSdo
    {
        public ChallengeUser1stDashboardSdo()
        {
            Type = ChallengeUserFocusedDashboardTypeSdo.User1st;
        }

        public string Title { get; set; }
        public string Text { get; set; }

        public ChallengeParticipatingUserSdo User { get; set; }
    }
}
