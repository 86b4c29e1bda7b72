/*
 * Holds a group's assignment limits: AssignmentLimitCount over a period of
 * AssignmentLimitPeriodHours, defaulting to 24 hours and -1.
 */
namespace Eltaria.DataObject.Badge.UserGroups
{
    public class BadgeUserGroupsMetasSdo
    {
        /// <summary>
        /// Two objects are equal when both limits match; a null argument gives false.
        /// </summary>
        public bool Equals(BadgeUserGroupsMetasSdo obj)
        {
            var other = obj as BadgeUserGroupsMetasSdo;
            if (other == null)
            {
                return false;
            }

            return this.AssignmentLimitPeriodHours == other.AssignmentLimitPeriodHours
                   && this.AssignmentLimitCount == other.AssignmentLimitCount;
        }

        public int AssignmentLimitPeriodHours { get; set; } = 24;
        public int AssignmentLimitCount { get; set; } = -1;
    }
}
