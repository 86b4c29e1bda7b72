/*
 * Events logged for the WhatsUp popup, from its display to the user declining, postponing, or
 * opening detail and registering.
 */
namespace Eltaria.Mobile.Core.Services.WhatsUp
{
    public enum WhatsUpLogMessageType
    {
        WhatsUpPopupDisplayed,
        UserWentToDetail,
        UserNotInterested,
        UserPostponedDisplay,
        ContentDisplayed,
        UserWentToDetailButDidNotRegister,
        UserWentToDetailAndRegistered
    }
}
