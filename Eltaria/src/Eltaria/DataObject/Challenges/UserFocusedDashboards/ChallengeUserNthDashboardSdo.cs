/*
 * Dashboard payload whose constructor tags it UserNth; it has no title or text, only a sequence of
 * participating users, which stays null until set.
 */
using System.Collections.Generic;

namespace Eltaria.DataObject.Challenges.UserFocusedDashboards
{
    public class ChallengeUserNthDashboardSdo : ChallengeUserFocusedDashboardSdo
    {
        public ChallengeUserNthDashboardSdo()
        {
            Type = ChallengeUserFocusedDashboardTypeSdo.UserNth;
        }

        public IEnumerable<ChallengeParticipatingUserSdo> Users { get; set; }
    }
}
