/*
 * Outcomes of an email registration attempt, numbered implicitly from BadFormat at 0, which is
 * therefore also the default.
 */
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Registration
{
    public enum EmailRegistrationResponse
    { 
        BadFormat,
        NoEligibleOrganization,
        Denied,
        WaitingForValidation,
        UserExists,
        UserExistsThenLoginMode,
        RestrictedSignupMethod
    }
}
