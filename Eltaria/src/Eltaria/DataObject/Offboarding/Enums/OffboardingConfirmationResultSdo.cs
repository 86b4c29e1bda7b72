/*
 * Outcomes of an offboarding confirmation attempt, explicitly numbered, with Success at 0.
 */
namespace Eltaria.DataObject.Offboarding.Enums
{
    public enum OffboardingConfirmationResultSdo
    {
        Success = 0,
        AlreadyConfirmedByMail = 1,
        AlreadyConfirmedByActivity = 1,
        NotPending = 3,
        NotFound = 4,
        WrongUser = 5,
        Failed = 6,
        WrongSending = 7
    }
}
