/*
 * Kinds of item a popup can present; Challenge is zero and the default.
 */
namespace Eltaria.Mobile.Core.ViewModels.WhatsUpPopup
{
    public enum WhatsUpType
    {
        Challenge,
        MandatoryNotification,
        Policy,
        MandatoryPost,
        Idea,
        Triviabout
    }
}
