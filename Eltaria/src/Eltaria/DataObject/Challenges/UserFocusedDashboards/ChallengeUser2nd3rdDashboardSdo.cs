/*
 * Dashboard payload with the same shape as the User1st variant (title, text and one participating
 * user), but its constructor tags it User2nd3rd.
 */
namespace Eltaria.DataObject.Challenges.UserFocusedDashboards
{
    public class ChallengeUser2nd3rdDashboardSdo : ChallengeUserFocusedDashboardSdo
    {
        public ChallengeUser2nd3rdDashboardSdo()
        {
            Type = ChallengeUserFocusedDashboardTypeSdo.User2nd3rd;
        }

        public string Title { get; set; }
        public string Text { get; set; }

        public ChallengeParticipatingUserSdo User { get; set; }
    }
}
