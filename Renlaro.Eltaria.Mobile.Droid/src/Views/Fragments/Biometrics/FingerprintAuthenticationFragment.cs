/*
 * Shows a fingerprint prompt as a dialog and, when the view model allows it, lets the user fall
 * back to the device lock-screen credential. OnCreate builds a FingerprintUiHelper around
 * FingerprintManagerCompat with this fragment as its callback, and subscribes to
 * GetPasswordMessage. OnResume starts listening and OnPause stops it, so scanning runs only while
 * the fragment is resumed. The helper's callbacks are turned into view-model commands or flags.
 * The password button launches the confirm-credential screen on the host activity, and
 * OnGetPasswordMessageReceived handles the outcome. Cancelable follows ViewModel.CanCancel.
 */
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.Core.Hardware.Fingerprint;
using Renlaro.Eltaria.Mobile.Droid.CrossImplementations.Fingerprint;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Biometrics;
using Renlaro.Eltaria.Mobile.Droid.Messenging.Messages;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using MvvmCross.Commands;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views.Fragments;
using MvvmCross.Plugin.Messenger;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels.Biometrics;
using Eltaria.Mobile.EmbeddedResources;
using System;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Biometrics
{
    [MvxDialogFragmentPresentation(Cancelable = true)]
    [Register("renlaro.eltaria.mobile.droid.views.fragments.biometrics.FingerprintAuthenticationFragment")]
    public class FingerprintAuthenticationFragment : MvxDialogFragment<FingerprintAuthenticationViewModel>, FingerprintUiHelper.ICallback
    {
        /// <summary>
        /// Request code sent with the confirm-credential intent. The launch goes through
        /// Activity.StartActivityForResult, so the result is delivered to the host activity, not to
        /// this fragment.
        /// </summary>
        public const int GetPassword = 101;

        /// <summary>
        /// Created in OnCreate, and disposed and nulled in OnDestroy. OnResume and OnPause use it
        /// in between.
        /// </summary>
        private FingerprintUiHelper _fingerprintHelper;
        private FingerprintManagerCompat _fingerprintManager;

        private TextView _showPasswordButton;

        /// <summary>
        /// Kept so OnDestroy can unsubscribe the same subscription it was given.
        /// </summary>
        private MvxSubscriptionToken _getPasswordToken;

        /// <summary>
        /// Set when the credential screen is launched and cleared when a GetPasswordMessage arrives
        /// or the view is recreated. While it is set, further button taps do nothing.
        /// </summary>
        private bool _isShowingPasswordActivity;

        public FingerprintAuthenticationFragment()
        {
        }

        protected FingerprintAuthenticationFragment(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The dialog starts non-cancelable. OnViewCreated and CanCancel changes then set the
            // real value.
            Cancelable = false;

            base.OnCreateView(inflater, container, savedInstanceState);
            AppLogger.Instance.TrackView(this);

            var view = this.BindingInflate(Resource.Layout.fragment_fingerprintauthentication, null);

            // A transparent window background leaves only the inflated layout's own background
            // visible.
            Dialog.Window.DecorView.SetBackgroundResource(Android.Resource.Color.Transparent);

            return view;
        }

        public override void OnViewModelSet()
        {
            base.OnViewModelSet();

            // Keeps Cancelable in sync when CanCancel changes after the view is shown.
            ViewModel.PropertyChanged += ViewModel_PropertyChanged;
        }

        private void ViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ViewModel.CanCancel))
            {
                if (ViewModel.CanCancel)
                {
                    Cancelable = true;
                }
                else
                {
                    Cancelable = false;
                }
            }
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            if (view == null) return;

            ThemeHelper.FormatDialog(View.FindViewById<ConstraintLayout>(Resource.Id.fragment_fingerprintauthentication_content));

            ThemeHelper.FormatViewTitle(View.FindViewById<TextView>(Resource.Id.fragment_fingerprintauthentication_titlelabel), 17);

            ThemeHelper.FormatViewText(View.FindViewById<TextView>(Resource.Id.fragment_fingerprintauthentication_label), TypefaceStyle.Normal, 15f);

            ThemeHelper.FormatButtonOk(View.FindViewById<TextView>(Resource.Id.fragment_fingerprintauthentication_cancelbutton));

            // Clears the flag on view recreation, so the password button can be used again.
            if (_isShowingPasswordActivity)
            {
                _isShowingPasswordActivity = false;
            }

            View.FindViewById<ImageView>(Resource.Id.fragment_fingerprintauthentication_iconView).SetColorFilter(ThemeService.Instance.ButtonsColor.ToAndroidColor());

            _showPasswordButton = View.FindViewById<TextView>(Resource.Id.fragment_fingerprintauthentication_passwordbutton);
            ThemeHelper.FormatViewText(_showPasswordButton, TypefaceStyle.Bold, 15f);
            _showPasswordButton.Click += ShowPassword;

            // If the view model is not set yet, Cancelable keeps the false set in OnCreateView
            // until CanCancel raises a change.
            if (ViewModel != null)
            {
                if (ViewModel.CanCancel)
                {
                    Cancelable = true;
                }
                else
                {
                    Cancelable = false;
                }
            }
        }

        private void ShowPassword(object sender, EventArgs e)
        {
            ShowPasswordImpl();
        }

        private void ShowPasswordImpl()
        {
            if (!_isShowingPasswordActivity)
            {
                // KeyguardManager returns null when no secure lock screen is set up. The null
                // check then skips the launch and leaves the flag false.
                var screenLockIntent = 
                    ((Android.App.KeyguardManager)Activity.GetSystemService(Context.KeyguardService)).CreateConfirmDeviceCredentialIntent(
                        global::Eltaria.Mobile.EmbeddedResources.Biometrics.TxtFingerprintAuthenticationPasswordLabel, string.Empty);

                if (screenLockIntent != null)
                {
                    _isShowingPasswordActivity = true;
                    Activity.StartActivityForResult(screenLockIntent, GetPassword);
                }
            }
        }

        public override void OnResume()
        {
            base.OnResume();
            // Restarts scanning on every resume with the shared FingerprintClient.CryptoObject.
            // This is paired with StopListening in OnPause.
            _fingerprintHelper.StartListening(FingerprintClient.CryptoObject);

            // Adjust window size
            var windowParams = Dialog.Window.Attributes;
            // The dialog is stretched to full width, while its height wraps the content.
            windowParams.Width = ViewGroup.LayoutParams.MatchParent;
            windowParams.Height = ViewGroup.LayoutParams.WrapContent;
            Dialog.Window.Attributes = windowParams;
        }

        public override void OnPause()
        {
            _fingerprintHelper.StopListening();
            base.OnPause();
        }

        public override void OnDestroyView()
        {
            // Unhooks the handler before disposing the Java wrapper, so the handler no longer
            // refers to a released view.
            _showPasswordButton.Click -= ShowPassword;
            _showPasswordButton.Dispose();
            _showPasswordButton = null;

            base.OnDestroyView();
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            _fingerprintManager = FingerprintManagerCompat.From(Activity);

            _fingerprintHelper = new FingerprintUiHelper(_fingerprintManager, this);

            // The handler runs on a thread-pool thread, not the UI thread.
            EltariaMvxMessenger.Instance.SubscribeOnThreadPoolThread<GetPasswordMessage>(ref _getPasswordToken, OnGetPasswordMessageReceived);
        }

        /// <summary>
        /// Success with ShouldAllowPassword runs SuccessCommand with false, whereas a fingerprint
        /// match passes true. Failure when passwords are not allowed runs ErrorCode
        /// UnrecoverableError. The other two combinations only clear the flag.
        /// </summary>
        private async void OnGetPasswordMessageReceived(GetPasswordMessage message)
        {
            _isShowingPasswordActivity = false;

            if (message.Success)
            {
                if (ViewModel.ShouldAllowPassword)
                {
                    await ViewModel.SuccessCommand.ExecuteAsync(false);
                }
            }
            else
            {
                if (!ViewModel.ShouldAllowPassword)
                {
                    await ViewModel.ErrorCommand.ExecuteAsync(FingerprintAuthenticationResult.ErrorCode.UnrecoverableError);
                }
            }
        }

        public override void OnDestroy()
        {
            // Unsubscribes before disposing the helpers, so no late message runs against disposed
            // objects.
            EltariaMvxMessenger.Instance.Unsubscribe<GetPasswordMessage>(ref _getPasswordToken);

            _fingerprintManager.Dispose();
            _fingerprintManager = null;

            _fingerprintHelper.Dispose();
            _fingerprintHelper = null;

            base.OnDestroy();
        }

        public void OnAuthenticated()
        {
            ViewModel.SuccessCommand.Execute(true);
        }

        public void OnError(FingerprintAuthenticationResult.ErrorCode errorCode)
        {
            ViewModel.ErrorCommand.Execute(errorCode);
        }

        /// <summary>
        /// A finger that did not match only reveals the password button when ShouldAllowPassword is
        /// true. Otherwise nothing changes.
        /// </summary>
        public void OnFailed()
        {
            if (ViewModel.ShouldAllowPassword)
            {
                ViewModel.ShowEnterPasswordButton = true;
            }
        }
    }
}
