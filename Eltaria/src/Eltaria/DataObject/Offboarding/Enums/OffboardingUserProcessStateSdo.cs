/*
 * States of a user's offboarding process; Started is 0 and the default.
 */
namespace Eltaria.DataObject.Offboarding.Enums
{
    public enum OffboardingUserProcessStateSdo
    {
        Started,
        Pending,
        Deactivated,
        Confirmed,
        Canceled
    }
}
