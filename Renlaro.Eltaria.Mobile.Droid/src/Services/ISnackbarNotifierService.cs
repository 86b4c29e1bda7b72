/*
 * Displays a snackbar built from an MvxMsgToast message in the given layout view, using the
 * supplied Context and SnackbarAction.
 */
using Android.Content;
using Android.Views;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Permissions;
using Eltaria.Mobile.Core.Enums;
using Eltaria.Mobile.Core.Services.Notifications;

namespace Renlaro.Eltaria.Mobile.Droid.Services
{
    public interface ISnackbarNotifierService
    {
        void DisplaySnackbar(
            Context context,
            MvxMsgToast message,
            View layout,
            SnackbarAction snackbarAction);
    }
}
