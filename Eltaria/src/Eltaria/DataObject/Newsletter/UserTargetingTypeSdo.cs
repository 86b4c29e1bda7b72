/*
 * Targeting rules by recent inactivity, visits or engagement, counted in days.
 */
namespace Eltaria.DataObject.Newsletter
{
    public enum UserTargetingTypeSdo
    {
        InactiveForLastDays,
        VisitorForLastDays,
        EngagedForLastDays
    }
}
