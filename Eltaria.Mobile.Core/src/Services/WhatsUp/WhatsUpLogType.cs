/*
 * Values that classify a WhatsUp log entry, from Popup to Policy.
 */
namespace Eltaria.Mobile.Core.Services.WhatsUp
{
    public enum WhatsUpLogType
    {
        Popup,
        Challenge,
        MandatoryNotification,
        MandatoryPost,
        Policy,
    }
}
