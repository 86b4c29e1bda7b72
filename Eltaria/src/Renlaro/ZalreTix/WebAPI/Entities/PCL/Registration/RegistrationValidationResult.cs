/*
 * Result of validating a registration; Ok is 0 and the default, and the other members cover code,
 * eligibility, invitation and existing-user cases.
 */
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Registration
{
    public enum RegistrationValidationResult
    {
        Ok,
        NoOk,
        ValidationCodeExpired,
        InvalidInputValidationCode,
        NotMatchedValidationCode,
        NoEligibleCompany,
        EligiblecompanyButUserForbidden,
        InvalidInputInvitationCode,
        InvitationAlreadyValidate,
        EmailAlreadyRegistered,
        KnownUser
    }
}
