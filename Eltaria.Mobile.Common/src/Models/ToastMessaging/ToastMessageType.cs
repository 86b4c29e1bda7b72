/*
 * Toast message kinds; values are implicit from 0, so Info is the default and Test is 11.
 */
namespace Eltaria.Mobile.Common.Models.ToastMessaging
{
    public enum ToastMessageType
    {
        Info,
        Points,
        Bookmark,
        Warning,
        Error,
        ConnectionLost,
        ConnectionBack,
        StayingInfo,
        DismissInfo,
        Success,
        Alert,
        Test
    }
}
