/*
 * Dashboard payload whose constructor tags it User4th10th; like the first-place and second/third
 * variants, it holds a title, a text and one participating user.
 */
namespace Eltaria.DataObject.Challenges.UserFocusedDashboards
{
    public class ChallengeUser4th10thDashboardSdo : ChallengeUserFocusedDashboardSdo
    {
        public ChallengeUser4th10thDashboardSdo()
        {
            Type = ChallengeUserFocusedDashboardTypeSdo.User4th10th;
        }

        public string Title { get; set; }
        public string Text { get; set; }
        public ChallengeParticipatingUserSdo User { get; set; }
    }
}
