/*
 * Outcomes of registering a user through SCIM. The first four members take 0 to 3 implicitly and
 * FailedNoDetail is set to 4, so values run without gaps from Ok 0 to 15.
 */
namespace Eltaria.DataObject.User.Synchronization
{
    public enum ScimRegisterResult
    {
        Ok,
        FirstNameMissing,
        LastNameMissing,
        DomainNotAllowed,
        FailedNoDetail = 4,
        CompletedPartially = 5,
        CompletedButNoChannelRegister = 6,
        CompleteWithInviteSent = 7,
        CompleteWithInviteFailed = 8,
        IgnoreNoNeedToCreateDisabled = 9,
        UserCreationModeNotConfigured = 10,
        LicenseTypeMissing = 11,
        InviteFailed = 12,
        InviteCompleted = 13,
        PreRegisterCompleted = 14,
        UserAlreadyRegisterOnAnotherPlatform = 15,        
    }
}
