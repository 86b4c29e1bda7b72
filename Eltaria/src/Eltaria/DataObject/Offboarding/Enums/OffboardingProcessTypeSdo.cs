/*
 * Why a user enters offboarding: leaving the company or inactivity.
 */
namespace Eltaria.DataObject.Offboarding.Enums
{
    public enum OffboardingProcessTypeSdo
    {
        OutOfCompany,
        InactiveUser
    }
}
