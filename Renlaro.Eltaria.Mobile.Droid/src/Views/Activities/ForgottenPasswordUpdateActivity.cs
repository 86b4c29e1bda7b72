/*
 * Shows the screen for entering a new password after a forgotten-password request, bound to
 * ForgottenPasswordUpdateViewModel. After inflating the layout, it records the view with
 * AppLogger. It then applies theme colors and text formatting to the layout, its labels and both
 * password fields.
 */
using Android.App;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using MvvmCross.Plugin.Messenger;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels.Access.Password;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Activities
{
    [Activity(Theme = "@style/AppTheme", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class ForgottenPasswordUpdateActivity : BaseActivity<ForgottenPasswordUpdateViewModel>
    {
        #region Vars

        private MvxSubscriptionToken _toastMessageToken;

        #endregion Vars

        #region Life Cycle

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            AppLogger.Instance.TrackView(this);
            // SetCustomColors finds views by id, so it has to run after the layout is set.
            SetContentView(Resource.Layout.forgotten_password_update_activity);
            SetCustomColors();
        }

        /// <summary>
        /// The outer layout and the inner form layout both get the form background color. The
        /// prompt label gets the normal typeface at size 15 before its color is set, and both
        /// password fields use the login and register edit text format.
        /// </summary>
        private void SetCustomColors()
        {
            FindViewById(Resource.Id.UpdateForgottenPasswordLayout).SetBackgroundColor(ThemeService.Instance.LoginRegisterFormBackgroundColor.ToAndroidColor());
            FindViewById(Resource.Id.forgottenPasswordFormConstraintLayout).SetBackgroundColor(ThemeService.Instance.LoginRegisterFormBackgroundColor.ToAndroidColor());
            ThemeHelper.FormatViewText(FindViewById<TextView>(Resource.Id.textViewEnterNewPassword), TypefaceStyle.Normal, 15);
            FindViewById<TextView>(Resource.Id.textViewEnterNewPassword).SetTextColor(ThemeService.Instance.LoginRegisterFormItemsColor.ToAndroidColor());
            FindViewById<TextView>(Resource.Id.NewPasswordView).SetTextColor(ThemeService.Instance.LoginRegisterFormItemsColor.ToAndroidColor());
            ThemeHelper.FormatLoginRegisterEditText(FindViewById<EditText>(Resource.Id.newPassword));
            ThemeHelper.FormatLoginRegisterEditText(FindViewById<EditText>(Resource.Id.confirmNewPassword));
        }

        #endregion Life Cycle
    }
}
