/*
 * Declares the Android contract for showing an MvxMsgToast message, either as a toast or as a
 * snackbar.
 */
using Android.Content;
using Android.Graphics;
using Android.Text;
using Android.Views;
using AndroidX.AppCompat.App;
using AndroidX.CoordinatorLayout.Widget;
using Google.Android.Material.Snackbar;
using MvvmCross;
using MvvmCross.Platforms.Android;
using Eltaria.Mobile.Core.Services.Notifications;
using Toast = Android.Widget.Toast;

namespace Renlaro.Eltaria.Mobile.Droid.Services
{
    public interface IRootToastNotifierService
    {
        /// <summary>
        /// The layout parameter defaults to null, so callers may omit it.
        /// </summary>
        void DisplayToast(Context context, MvxMsgToast message, CoordinatorLayout layout = null);

        /// <summary>
        /// Unlike DisplayToast, this takes a required View and a SnackbarAction.
        /// </summary>
        void DisplaySnackbar(Context context, MvxMsgToast message, View layout, SnackbarAction snackbarAction);
    }
}
