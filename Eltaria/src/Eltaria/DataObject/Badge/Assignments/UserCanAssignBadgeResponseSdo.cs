/*
 * Answers whether a user may assign a badge. Authorization defaults to true, and the answer
 * carries the limit state, the limit count and the period in hours.
 */
namespace Eltaria.DataObject.Badge.Assignments
{
    public class UserCanAssignBadgeResponseSdo
    {
        public bool IsAuthorized { get; set; } = true;
        public bool IsLimitReached { get; set; }
        public int AssignmentLimitCount { get; set; }
        public int AssignmentLimitPeriodHours { get; set; }
    }
}
