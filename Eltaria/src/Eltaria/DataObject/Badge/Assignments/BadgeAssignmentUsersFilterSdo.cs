/*
 * Pairs a users filter type with the value to filter on for badge assignment.
 */
namespace Eltaria.DataObject.Badge.Assignments
{
    public class BadgeAssignmentUsersFilterSdo
    {
	    public BadgeAssignmentUsersFilterTypeSdo Type { get; set; }
	    public BadgeAssignmentUsersFilterValueSdo Value { get; set; }
    }
}
