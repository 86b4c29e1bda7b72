/*
 * Which of up to three sendings is meant, numbered 0 to 2.
 */
namespace Eltaria.DataObject.Offboarding.Enums
{
    public enum OffboardingProcessSendingSdo
    {
        FirstSending,
        SecondSending,
        ThirdSending
    }
}
