/*
 * Maps each toast message type from the shared models to an Android color resource id, which
 * callers can use as the toast's background color.
 */
using Eltaria.Mobile.Common.Models.ToastMessaging;

namespace Renlaro.Eltaria.Mobile.Droid.Extensions
{
    public static class ToastMessageTypeExtensions
    {
        /// <summary>
        /// Error, Warning, Success and any unknown type all share the default toast background.
        /// </summary>
        public static int ToColorResourceId(this ToastMessageType type)
        {
            // The result is an int from the generated Resource class, not a color value, so
            // callers still need to resolve it into an actual color.
            switch (type)
            {
                case ToastMessageType.Info:
                    return Resource.Color.color_message_toast_background_information;

                case ToastMessageType.Test:
                    return Resource.Color.color_message_toast_background_test;

                case ToastMessageType.Alert:
                    return Resource.Color.color_message_toast_background_alert;

                case ToastMessageType.Error:
                case ToastMessageType.Warning:
                case ToastMessageType.Success:
                    return Resource.Color.color_message_toast_background;
                // Any enum value added later falls through to here and gets the default background
                // instead of throwing.
                default:
                    return Resource.Color.color_message_toast_background;
            }
        }
    }
}
