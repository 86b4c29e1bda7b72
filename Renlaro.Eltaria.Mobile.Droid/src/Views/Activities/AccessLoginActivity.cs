/*
 * Shows the themed login screen and runs the external-provider sign-in round trip. OnCreate
 * inflates the layout and recolors it from ThemeService. This includes the info list, whose
 * adapter receives a styling callback for each item layout. While started, the activity listens
 * for provider authentication requests aimed at the login location. For each one it builds
 * AuthenticationParameters and opens a custom tab; the redirect comes back through OnNewIntent,
 * and its url is passed to OAuthService. The _unsubscribeToMessenger flag keeps the message
 * subscription alive across the stop and restart that the custom tab causes.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Core.View;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Plugin.Messenger;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Services.Authentication;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels.Access;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Activities
{
    [Activity(Theme = "@style/AppTheme", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class AccessLoginActivity : BaseActivity<AccessLoginViewModel>
    {
        private MvxSubscriptionToken _authRequestMessageToken;
        private MvxSubscriptionToken _toastMessageToken;

        #region Life Cycle

        /// <summary>
        /// Theme colors are applied after SetContentView because SetCustomColors looks its views up
        /// by id in the inflated layout.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            AppLogger.Instance.TrackView(this);
            SetContentView(Resource.Layout.access_login_activity);          
            SetCustomColors();
        }

        private void SetCustomColors()
        {
            FindViewById<AndroidX.Core.Widget.NestedScrollView>(Resource.Id.LoginRegisterLayout).SetBackgroundColor(ThemeService.Instance.LoginRegisterFormBackgroundColor.ToAndroidColor());

            FindViewById<TextView>(Resource.Id.eltariaLoginText).SetTextColor(ThemeService.Instance.LoginRegisterFormItemsColor.ToAndroidColor());
            FindViewById<TextView>(Resource.Id.createAccountOrlogin).SetTextColor(ThemeService.Instance.LoginRegisterFormItemsColor.ToAndroidColor());

            var email = FindViewById<EditText>(Resource.Id.email);
            email.SetTextColor(ThemeService.Instance.LoginRegisterFormItemsColor.ToAndroidColor());
            email.SetHintTextColor(ThemeService.Instance.LoginRegisterFormItemsColor.ToAndroidColor());
            email.SetHintTextColor(ThemeService.Instance.LoginRegisterFormItemsColor.ToAndroidColor());
            // A ColorStateList with a single empty state set matches every state, so the field's
            // background tint stays the items color whether or not the field is focused.
            ViewCompat.SetBackgroundTintList(email, new Android.Content.Res.ColorStateList(new[] { new int[] { } }, new[] { (int)ThemeService.Instance.LoginRegisterFormItemsColor.ToAndroidColor() }));

            FindViewById<TextView>(Resource.Id.forgotPasswordView).SetTextColor(ThemeService.Instance.LoginRegisterFormItemsColor.ToAndroidColor());

            FindViewById<TextView>(Resource.Id.noAccountView).SetTextColor(ThemeService.Instance.LoginRegisterFormItemsColor.ToAndroidColor());

            // The adapter receives this activity's binding context and a map from item layout id
            // to styling callbacks, built by GetStaticBindingSet.
            FindViewById<MvxRecyclerView>(Resource.Id.infos).Adapter = new StaticBindableRecyclerAdapter(base.BindingContext as MvvmCross.Platforms.Android.Binding.BindingContext.IMvxAndroidBindingContext, GetStaticBindingSet());
        }

        /// <summary>
        /// Builds the styling map for the info list. It has one entry, for rows inflated from
        /// access_login_info_recyclerview_item, and its callback tints the row's logo image with
        /// the form items color.
        /// </summary>
        private System.Collections.Generic.IDictionary<int, StaticBindingSet> GetStaticBindingSet()
        {
            var set = new System.Collections.Generic.Dictionary<int, StaticBindingSet>();

            var bindingSet = new StaticBindingSet();
            bindingSet.Bind<ImageView>(Resource.Id.logo).Do((v) =>
            {
                v.SetColorFilter(ThemeService.Instance.LoginRegisterFormItemsColor.ToAndroidColor());
            });

            set.Add(Resource.Layout.access_login_info_recyclerview_item, bindingSet);

            return set;
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        /// <summary>
        /// Receives the intent that returns from the custom tab. Only the custom-tab redirect
        /// action is handled: its url extra is handed to OAuthService.ReportOk, and other intents
        /// pass through with no further action.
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

        #region Pause / Start

        /// <summary>
        /// Trace: on the first start the flag is true, so the provider auth subscription is made.
        /// If a request then opened a custom tab, the flag is false, so OnStop keeps the
        /// subscription, and this restart only resets the flag to true instead of subscribing
        /// again.
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();
            if (_unsubscribeToMessenger)
            {
                EltariaMvxMessenger.Instance.SubscribeOnMainThread<MvxMsgProviderAuthRequest>(ref _authRequestMessageToken, OnProviderAuthRequestMessage);
            }
            else
            {
                _unsubscribeToMessenger = true;
            }
        }

        protected override void OnStop()
        {
            base.OnStop();
            if (_unsubscribeToMessenger)
            {
                EltariaMvxMessenger.Instance.Unsubscribe<MvxMsgProviderAuthRequest>(ref _authRequestMessageToken);
            }

            // Clears the busy indicator on every stop, including the one caused by leaving for the
            // custom tab.
            ViewModel.IsBusy = false;
        }

        public override void OnBackPressed()
        {
            base.OnBackPressed();

            // The view model is disposed after the base back handling, so it is not usable once
            // back has been pressed.
            ViewModel.Dispose();
        }

        #endregion Pause / Start
        #endregion Life Cycle

        /// <summary>
        /// While true, the subscription follows OnStart and OnStop. It is set false only when a
        /// custom tab is about to open, so the next stop leaves the subscription in place.
        /// </summary>
        private bool _unsubscribeToMessenger = true;
        private void OnProviderAuthRequestMessage(MvxMsgProviderAuthRequest message)
        {
            // Only requests whose RequestLocation is AccessLogin are handled here; any other
            // location returns without action.
            if (message.RequestLocation != global::Eltaria.Mobile.Common.Models.ViewLocation.AccessLogin)
            {
                return;
            }

            AuthenticationParameters authentificationParams = new AuthenticationParametersBuilder().CallbackUri(message.CallbackUri)
                                                                                            .CallingUri(message.CallingUri)
                                                                                            .Provider(message.Provider)
                                                                                            .Location(message.RequestLocation)
                                                                                            .AuthorizationMode(message.AuthorizationMode)
                                                                                            .Build();
            // Cleared before opening the tab because the tab stops this activity, and OnStop
            // checks this flag.
            _unsubscribeToMessenger = false;
            this.OpenCustomTab(authentificationParams, () =>
            {
                // Callback handed to OpenCustomTab; it marks the view model busy.
                ViewModel.IsBusy = true;
            });

        }
    }
}
