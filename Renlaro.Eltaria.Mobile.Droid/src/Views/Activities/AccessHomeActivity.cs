/*
 * Runs the login and registration screen for AccessHomeViewModel: OnCreate inflates the layout and
 * colors it from ThemeService, and the other overrides pass back presses, provider-authentication
 * requests, custom-tab redirects and fingerprint password results between Android and the view
 * model. While the activity is started it listens for MvxMsgProviderAuthRequest messages. A
 * request meant for this screen opens a custom tab and keeps the subscription through the next
 * stop and start. The redirect arrives later through OnNewIntent, and its URL goes to
 * OAuthService.
 */
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.Core.View;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Messenging.Messages;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Biometrics;
using MvvmCross.Plugin.Messenger;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.Mobile.Common.Models;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Services.Authentication;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels.Access;
using System;
using static Eltaria.Mobile.Core.ViewModels.Access.AccessHomeViewModel;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Activities
{
    /// <summary>
    /// SingleTask launch mode makes Android deliver later intents, such as the custom-tab redirect,
    /// to the running instance through OnNewIntent rather than creating a new one.
    /// </summary>
    [Activity(Theme = "@style/AppTheme", ScreenOrientation = global::Android.Content.PM.ScreenOrientation.Portrait, ClearTaskOnLaunch = true, LaunchMode = Android.Content.PM.LaunchMode.SingleTask, WindowSoftInputMode = SoftInput.AdjustPan)]
    public class AccessHomeActivity : BaseActivity<AccessHomeViewModel>
    {
        /// <summary>
        /// When false, the next OnStop skips unsubscribing, and the next OnStart skips subscribing
        /// and sets it back to true, so the subscription made before a custom tab opens survives
        /// the trip.
        /// </summary>
        private bool _unsubscribeToMessenger = true;

        private MvxSubscriptionToken _authRequestMessageToken;
        private int _debugInfoClickCounter;
        private MvxSubscriptionToken _toastMessageToken;

        private RadioButton _radio_1;
        private RadioButton _radio_2;
        private RadioButton _radio_3;
        private RadioButton _radio_4;
        private TextView _executionInfo;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            AppLogger.Instance.TrackView(this);
            // The layout must be inflated before SetCustomColors runs, because FindViewById finds
            // nothing until it is.
            SetContentView(Resource.Layout.activity_access_home);
            SetCustomColors();
            SetExecutionMode();
        }
        
        private void SetCustomColors()
        {
            FindViewById<RelativeLayout>(Resource.Id.LauncherContentLayout).SetBackgroundColor(ThemeService.Instance.LoginRegisterFormBackgroundColor.ToAndroidColor());
            FindViewById<TextView>(Resource.Id.appNameFullVersionLabel).SetTextColor(ThemeService.Instance.LoginRegisterFormItemsColor.ToAndroidColor());
            FindViewById<TextView>(Resource.Id.appAppVersionLabel).SetTextColor(ThemeService.Instance.LoginRegisterFormItemsColor.ToAndroidColor());

            var txtEmailPhoneNumber = FindViewById<EditText>(Resource.Id.txtEmailPhoneNumber);
            txtEmailPhoneNumber.SetTextColor(ThemeService.Instance.LoginRegisterFormItemsColor.ToAndroidColor());
            txtEmailPhoneNumber.SetHintTextColor(ThemeService.Instance.LoginRegisterFormItemsColor.ToAndroidColor());
            // The hint comes from the view model only when one is attached; otherwise the hint
            // from the layout stays.
            if (ViewModel != null)
                txtEmailPhoneNumber.Hint = ViewModel.TxtAccessPlaceholder;
            // A ColorStateList with one empty state set matches every state, so the underline has
            // the same tint whether the field is focused or not.
            ViewCompat.SetBackgroundTintList(txtEmailPhoneNumber, new ColorStateList(new[] { new int[] { } }, new int[] { ThemeService.Instance.LoginRegisterFormItemsColor.ToAndroidColor() }));
            FindViewById<TextView>(Resource.Id.formCompositionCheckerLabel).SetTextColor(ThemeService.Instance.LoginRegisterFormItemsColor.ToAndroidColor());
            FindViewById<Button>(Resource.Id.btnAction).SetTextColor(ThemeService.Instance.LoginRegisterFormItemsColor.ToAndroidColor());
            FindViewById<TextView>(Resource.Id.btnAuthenticationWithFacebook).SetTextColor(ThemeService.Instance.LoginRegisterFormItemsColor.ToAndroidColor());
            FindViewById<TextView>(Resource.Id.btnJoinEltaria).SetTextColor(ThemeService.Instance.LoginRegisterFormItemsColor.ToAndroidColor());
            var txtPassword = FindViewById<EditText>(Resource.Id.txtPassword);
            txtPassword.SetTextColor(ThemeService.Instance.LoginRegisterFormItemsColor.ToAndroidColor());
            txtPassword.SetHintTextColor(ThemeService.Instance.LoginRegisterFormItemsColor.ToAndroidColor());
            ViewCompat.SetBackgroundTintList(txtPassword, new ColorStateList(new[] {new int[] {}}, new int[] {ThemeService.Instance.LoginRegisterFormItemsColor.ToAndroidColor()}));
            FindViewById<TextView>(Resource.Id.labelCheckPasswordState1).SetTextColor(ThemeService.Instance.LoginRegisterFormItemsColor.ToAndroidColor());
            FindViewById<TextView>(Resource.Id.labelCheckPasswordState2).SetTextColor(ThemeService.Instance.LoginRegisterFormItemsColor.ToAndroidColor());
            var txtConfirmPassword = FindViewById<EditText>(Resource.Id.txtConfirmPassword);
            txtConfirmPassword.SetTextColor(ThemeService.Instance.LoginRegisterFormItemsColor.ToAndroidColor());
            txtConfirmPassword.SetHintTextColor(ThemeService.Instance.LoginRegisterFormItemsColor.ToAndroidColor());
            txtConfirmPassword.SetHintTextColor(ThemeService.Instance.LoginRegisterFormItemsColor.ToAndroidColor());
            ViewCompat.SetBackgroundTintList(txtConfirmPassword, new ColorStateList(new[] {new int[] {}}, new int[] {ThemeService.Instance.LoginRegisterFormItemsColor.ToAndroidColor()}));
        }
      
        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        

        private void SetExecutionMode()
        {
        }

        /// <summary>
        /// In a secondary form mode, back returns to the Principal form, restores the fixed default
        /// customization colors, clears the code held by OpenEltariaHelper and consumes the press.
        /// On the Principal form the task moves to the background, so the activity is not finished.
        /// </summary>
        public override void OnBackPressed()
        {
             if (ViewModel.FormMode != AccessHomeFormMode.Principal)
            {
                ViewModel.FormMode = AccessHomeFormMode.Principal;
                ViewModel.OpenEltariaInfos = new global::Eltaria.DataObject.AuthAndRegister.AccessFormsCustomizationInfosSdo() { PrimaryColor = "#edba01", SecondaryColor = "#212121" };
                OpenEltariaHelper.Instance.ResetEltariaCode();
                return;
            }
            MoveTaskToBack(true);
        }

        protected override void OnStart()
        {
            base.OnStart();
            if (_unsubscribeToMessenger)
                EltariaMvxMessenger.Instance.SubscribeOnMainThread<MvxMsgProviderAuthRequest>(ref _authRequestMessageToken, OnProviderAuthRequestMessage);
            else _unsubscribeToMessenger = true;
        }

        protected override void OnStop()
        {
            base.OnStop();
            if (_unsubscribeToMessenger)
            {
                EltariaMvxMessenger.Instance.Unsubscribe<MvxMsgProviderAuthRequest>(ref _authRequestMessageToken);
            }
            // Busy state is cleared on each stop, including the stop that a custom tab causes.
            if (ViewModel != null)
                ViewModel.IsBusy = false;
        }


        /// <summary>
        /// Requests for other screens are ignored. Otherwise the flag is cleared so the coming stop
        /// keeps the subscription, and a custom tab opens with parameters built from the message's
        /// URIs, provider, location and authorization mode; the callback passed with them marks the
        /// view model busy.
        /// </summary>
        private void OnProviderAuthRequestMessage(MvxMsgProviderAuthRequest message)
        {
            if (message.RequestLocation != ViewLocation.AccessHome)
                return;
            var authParameters = new AuthenticationParametersBuilder().CallbackUri(message.CallbackUri)
                .CallingUri(message.CallingUri).Provider(message.Provider).Location(message.RequestLocation).AuthorizationMode(message.AuthorizationMode).Build();
            _unsubscribeToMessenger = false;
            this.OpenCustomTab(authParameters, () => { ViewModel.IsBusy = true; });
        }

        /// <summary>
        /// Only intents whose action is the literal SplashScreenActivity.ActionCustomTabRedirect
        /// are used, and their url extra is passed to OAuthService.ReportOk; other intents get only
        /// the base handling.
        /// </summary>
        protected override void OnNewIntent(Intent intent)
        {
            base.OnNewIntent(intent);
            if ("SplashScreenActivity.ActionCustomTabRedirect" == intent.Action)
            {
                string url = intent.GetStringExtra("url");
                OAuthService.Instance.ReportOk(url);
            }


        }

        /// <summary>
        /// Only the GetPassword request of FingerprintAuthenticationFragment is handled: it
        /// publishes a GetPasswordMessage whose flag is true exactly when the result is Ok, so a
        /// cancel gives false. Exceptions are logged and not rethrown.
        /// </summary>
        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            try
            {
                if(requestCode == FingerprintAuthenticationFragment.GetPassword)
                {
                    EltariaMvxMessenger.Instance.Publish(new GetPasswordMessage(this, resultCode == Result.Ok));
                }
            }
            catch(Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
            }
        }
    }
}
