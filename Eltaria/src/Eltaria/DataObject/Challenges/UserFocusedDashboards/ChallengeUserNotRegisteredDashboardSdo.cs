/*
 * Dashboard payload whose constructor tags it UserNotRegistered; it carries a title, a text and a
 * challenge Guid, and it is the only variant here that refers to a challenge rather than users.
 */
using System;

namespace Eltaria.DataObject.Challenges.UserFocusedDashboards
{
    public class ChallengeUserNotRegisteredDashboardSdo : ChallengeUserFocusedDashboardSdo
    {
        public ChallengeUserNotRegisteredDashboardSdo()
        {
            Type = ChallengeUserFocusedDashboardTypeSdo.UserNotRegistered;
        }

        public string Title { get; set; }
        public string Text { get; set; }
        public Guid ChallengeId { get; set; }
    }
}
