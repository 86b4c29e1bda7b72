/*
 * Message codes with explicit Undefined = -1 and None = 0; later members count up from 1, so
 * CoreConnectionLost is 4.
 */
namespace Eltaria.Mobile.Common.Models.Messages
{
    public enum CoreMessageCode
    {
        Undefined = -1,
        None = 0,
        CoreUserProfileViewModelConnectionLinked = 1,
        CoreUserProfileViewModelConnectionRemoved,
        CoreUserJustRegistered,
        CoreConnectionLost,
        CoreConnectionBack,
        CoreAccountReauthorized,
        CorePasswordChanged,
        CorePasswordResetRequestSent

    }
}
