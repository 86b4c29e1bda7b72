/*
 * Badge assignment edit response: the parameterless constructor leaves everything unset, while the
 * two-argument one stores the badge with its criteria and its assignment limits and sets Success
 * to true.
 */
using Eltaria.DataObject.Badge;
using Eltaria.DataObject.Badge.Assignments;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Badge.GivenByMember
{
    public class BadgesAssignmentsEditResponsePcl : ControllerResponsePcl
    {
        public BadgesAssignmentsEditResponsePcl() { }
        public BadgesAssignmentsEditResponsePcl(BadgeSdoWithCriteria badge, BadgeAssignmentLimitInfosSdo badgeAssignmentLimitInfos)
        {
            Badge = badge;
            BadgeAssignmentLimitInfos = badgeAssignmentLimitInfos;
            Success = true;
        }
        public BadgeSdoWithCriteria Badge { get; set; }
        public BadgeAssignmentLimitInfosSdo BadgeAssignmentLimitInfos { get; set; }
    }
}
