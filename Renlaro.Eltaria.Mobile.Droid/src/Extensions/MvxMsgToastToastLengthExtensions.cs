/*
 * Translates the shared toast length into the two Android widgets that can show it: a Toast
 * duration and a Snackbar duration constant.
 */
using Android.Widget;
using Google.Android.Material.Snackbar;
using Eltaria.Mobile.Core.Services.Notifications;

namespace Renlaro.Eltaria.Mobile.Droid.Extensions
{
    public static class MvxMsgToastToastLengthExtensions
    {
        public static ToastLength ToToastLength(this MvxMsgToast.ToastLength length)
        {
            switch (length)
            {
                case MvxMsgToast.ToastLength.Short:
                    return ToastLength.Short;

                case MvxMsgToast.ToastLength.Long:
                    return ToastLength.Long;

                // Toast has no indefinite duration, so Indefinite falls back to Long, as does any
                // value not listed.
                case MvxMsgToast.ToastLength.Indefinite:
                    return ToastLength.Long;
                default:
                    return ToastLength.Long;
            }
        }

        public static int ToSnackbarLength(this MvxMsgToast.ToastLength length)
        {
            switch (length)
            {
                case MvxMsgToast.ToastLength.Short:
                    return Snackbar.LengthShort;

                case MvxMsgToast.ToastLength.Long:
                    return Snackbar.LengthLong;

                // Snackbar can stay until dismissed, so Indefinite keeps its meaning here; unknown
                // values still become LengthLong.
                case MvxMsgToast.ToastLength.Indefinite:
                    return Snackbar.LengthIndefinite;

                default:
                    return Snackbar.LengthLong;
            }
        }
    }
}
