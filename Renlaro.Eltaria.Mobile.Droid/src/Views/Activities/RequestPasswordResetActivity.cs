/*
 * Shows the password reset request screen with an email field, bound to
 * RequestPasswordResetViewModel. OnCreate logs the view, inflates the layout and then applies
 * theme colors and text formatting.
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
    public class RequestPasswordResetActivity : BaseActivity<RequestPasswordResetViewModel>
    {
        #region Vars

        private MvxSubscriptionToken _toastMessageToken;

        #endregion Vars

        #region Life Cycle

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            AppLogger.Instance.TrackView(this);
            // The layout has to be set before SetCustomColors, which looks up every styled view by
            // id.
            SetContentView(Resource.Layout.request_password_reset_activity);
            SetCustomColors();
        }

        /// <summary>
        /// Follows the same styling pattern as the password update screen. Both layout containers
        /// take the form background color, the two labels take the items color, and the emailEdit
        /// field uses the login and register edit text format.
        /// </summary>
        private void SetCustomColors()
        {
            FindViewById(Resource.Id.LoginPasswordForgottenLayout).SetBackgroundColor(ThemeService.Instance.LoginRegisterFormBackgroundColor.ToAndroidColor());
            FindViewById(Resource.Id.loginPasswordForgottenPageLayout).SetBackgroundColor(ThemeService.Instance.LoginRegisterFormBackgroundColor.ToAndroidColor());

            FindViewById<TextView>(Resource.Id.passwordForgottenText).SetTextColor(ThemeService.Instance.LoginRegisterFormItemsColor.ToAndroidColor());
            ThemeHelper.FormatViewText(FindViewById<TextView>(Resource.Id.emailText), TypefaceStyle.Normal, 15);
            FindViewById<TextView>(Resource.Id.emailText).SetTextColor(ThemeService.Instance.LoginRegisterFormItemsColor.ToAndroidColor());
            ThemeHelper.FormatLoginRegisterEditText(FindViewById<EditText>(Resource.Id.emailEdit));
        }

        #endregion Life Cycle
    }
}
