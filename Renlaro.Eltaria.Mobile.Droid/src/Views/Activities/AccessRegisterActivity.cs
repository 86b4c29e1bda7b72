/*
 * Shows the themed registration form and forwards the register button to the view model's
 * ProcessRegisterCommand. OnCreate inflates the layout and styles its labels, fields, switches and
 * button through theme extension methods. It also gives two recycler views adapters with styling
 * callbacks for each layout: one for the info rows and one for the minor policy rows. Between
 * resume and stop, the activity listens for ShowAndroidPopupRequest messages and shows each popup
 * with its own fragment manager. Handlers attached in OnViewModelSet and OnCreate are detached in
 * OnDestroy, and the back button is swallowed.
 */
using Android.App;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using Renlaro.Eltaria.Mobile.Droid.Helpers.RecyclerViewHelper;
using Renlaro.Eltaria.Mobile.Droid.Messenging.Messages.Base;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Plugin.Messenger;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels.Access;
using System.Collections.Generic;
using System.ComponentModel;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Activities
{
    [Activity(Theme = "@style/AppTheme", NoHistory = false, ScreenOrientation = ScreenOrientation.Portrait)]
    public class AccessRegisterActivity : BaseActivity<AccessRegisterViewModel>
    {
        #region Vars

        private MvxSubscriptionToken _showDialogMessageToken;

        private MvxSubscriptionToken _toastMessageToken;

        /// <summary>
        /// Kept as a field so OnDestroy can detach the Click handler attached in OnCreate and then
        /// release the button.
        /// </summary>
        private Button _openRegisterButton;

        #endregion vars

        #region Life Cycle

        /// <summary>
        /// Runs when MvvmCross assigns the view model; the PropertyChanged handler added here is
        /// removed in OnDestroy.
        /// </summary>
        protected override void OnViewModelSet()
        {
            ViewModel.PropertyChanged += ViewModel_PropertyChanged;
        }

        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Order matters: SetCustomColors and InitPolicies look views up by id, so the layout has
        /// to be set before either runs.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            AppLogger.Instance.TrackView(this);
            SetContentView(Resource.Layout.access_register_actitvity);
            SetCustomColors();
            InitPolicies();

            _openRegisterButton = FindViewById<Button>(Resource.Id.OpenRegisterButton);

            _openRegisterButton.Click += RegisterClicked;
        }

        private void SetCustomColors()
        {
            FindViewById(Resource.Id.LoginRegisterLayout).SetBackgroundColor(ThemeService.Instance.LoginRegisterFormBackgroundColor.ToAndroidColor());
            FindViewById<TextView>(Resource.Id.eltariaLoginText).SetTextColor(ThemeService.Instance.LoginRegisterFormItemsColor.ToAndroidColor());
            FindViewById<TextView>(Resource.Id.createAccountOrlogin).SetTextColor(ThemeService.Instance.LoginRegisterFormItemsColor.ToAndroidColor());
            FindViewById<TextView>(Resource.Id.mandatoryFormTextView).SetTextColor(ThemeService.Instance.LoginRegisterFormItemsColor.ToAndroidColor());
            FindViewById<FrameLayout>(Resource.Id.viewSeparator).SetBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());
            FindViewById<TextView>(Resource.Id.acceptCGUTextView).FormatViewText(TypefaceStyle.Normal, 15);
            FindViewById<TextView>(Resource.Id.ageConditionLabel).FormatViewText(TypefaceStyle.Normal, 15);
            var cguLabel = FindViewById<TextView>(Resource.Id.cguLabel);
            cguLabel.FormatViewText(TypefaceStyle.Normal, 15);
            cguLabel.SetTextColor(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());
            FindViewById<EditText>(Resource.Id.loginEditText).FormatViewEdit();
            FindViewById<EditText>(Resource.Id.confirmEmailEditText).FormatViewEdit();
            FindViewById<EditText>(Resource.Id.passwordEditText).FormatViewEdit();
            FindViewById<EditText>(Resource.Id.confirmPasswordEditText).FormatViewEdit();
            FindViewById<TextView>(Resource.Id.OpenRegisterButton).SetTextColor(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());
            FindViewById<TextView>(Resource.Id.OpenRegisterButton).SetBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());
            FindViewById<TextView>(Resource.Id.agreeToTextView).FormatViewText(TypefaceStyle.Normal, 15);
            FindViewById<TextView>(Resource.Id.consentChatbotView).FormatViewText(TypefaceStyle.Normal, 15);
            FindViewById<TextView>(Resource.Id.sponsorshipCodeInfoView).FormatViewText(TypefaceStyle.Normal, 15);
            FindViewById<Switch>(Resource.Id.agreeToSwitch).FormatSwitch();
            FindViewById<Switch>(Resource.Id.consentChatbotSwitch).FormatSwitch();
            FindViewById<EditText>(Resource.Id.sponsorShipCodeEditText).FormatViewEdit();

            FindViewById<MvxRecyclerView>(Resource.Id.infos).Adapter = new StaticBindableRecyclerAdapter(base.BindingContext as MvvmCross.Platforms.Android.Binding.BindingContext.IMvxAndroidBindingContext, GetInfosBindingSet());
        }

        /// <summary>
        /// Sets up the minor policies list. Its adapter styles each policy row's text and consent
        /// switch, and an item decoration adds a spacing of 8 between rows.
        /// </summary>
        private void InitPolicies()
        {
            var minorPolicies = FindViewById<MvxRecyclerView>(Resource.Id.minor_policies);
            minorPolicies.Adapter = new StaticBindableRecyclerAdapter(base.BindingContext as MvvmCross.Platforms.Android.Binding.BindingContext.IMvxAndroidBindingContext, GetStaticBindingSet());
            minorPolicies.AddItemDecoration(new VerticalSpaceItemDecoration(8));
        }

        /// <summary>
        /// Styling map for rows from policy_recyclerview_item: the displayText label gets the
        /// normal typeface at size 15, and switchConsent gets the theme switch format.
        /// </summary>
        private IDictionary<int, StaticBindingSet> GetStaticBindingSet()
        {
            var set = new Dictionary<int, StaticBindingSet>();

            var bindingSet = new StaticBindingSet();
            bindingSet.Bind<TextView>(Resource.Id.displayText).Do((textView) =>
            {
                textView.FormatViewText(TypefaceStyle.Normal, 15);
            });

            bindingSet.Bind<Switch>(Resource.Id.switchConsent).Do((switchView) =>
            {
                switchView.FormatSwitch();
            });

            set.Add(Resource.Layout.policy_recyclerview_item, bindingSet);

            return set;
        }

        /// <summary>
        /// Styling map for the info rows. It reuses the login screen's
        /// access_login_info_recyclerview_item layout but tints the logo with ButtonsColor, whereas
        /// the login screen uses the form items color.
        /// </summary>
        private IDictionary<int, StaticBindingSet> GetInfosBindingSet()
        {
            var set = new Dictionary<int, StaticBindingSet>();

            var bindingSet = new StaticBindingSet();
            bindingSet.Bind<TextView>(Resource.Id.label).Do((textView) =>
            {
                textView.FormatViewText(TypefaceStyle.Normal, 15);
            });
            bindingSet.Bind<ImageView>(Resource.Id.logo).Do((view) =>
            {
                view.SetColorFilter(ThemeService.Instance.ButtonsColor.ToAndroidColor());
            });
            set.Add(Resource.Layout.access_login_info_recyclerview_item, bindingSet);

            return set;
        }

        /// <summary>
        /// Removes the handlers added in OnViewModelSet and OnCreate before the base teardown, then
        /// disposes the button and clears the field.
        /// </summary>
        protected override void OnDestroy()
        {
            ViewModel.PropertyChanged -= ViewModel_PropertyChanged;
            _openRegisterButton.Click -= RegisterClicked;
            _openRegisterButton.Dispose();
            _openRegisterButton = null;

            base.OnDestroy();
        }

        #region Pause / Start

        /// <summary>
        /// Click handler for OpenRegisterButton; it runs ProcessRegisterCommand with a null
        /// parameter.
        /// </summary>
        private void RegisterClicked(object sender, System.EventArgs args)
        {
            ViewModel.ProcessRegisterCommand.Execute(null);
        }

        private void CguAccepted(object sender, System.EventArgs args)
        {
            ViewModel.ProcessRegisterCommand.Execute(null);
        }

        protected override void OnResume()
        {
            base.OnResume();

            // Subscribed on each resume and removed on each stop, so this activity does not show
            // popups requested while it is stopped.
            EltariaMvxMessenger.Instance.SubscribeOnMainThread<ShowAndroidPopupRequest>(ref _showDialogMessageToken, OnShowPopupMessageReceived);
        }

        protected override void OnStop()
        {
            base.OnStop();

            EltariaMvxMessenger.Instance.Unsubscribe<ShowAndroidPopupRequest>(ref _showDialogMessageToken);
            // Resets the busy flag whenever the activity leaves the screen.
            ViewModel.IsBusy = false;
        }

        private void OnShowPopupMessageReceived(ShowAndroidPopupRequest message)
        {
            // The message shows itself using this activity's support fragment manager.
            message.ShowPopup(SupportFragmentManager);
        }

        /// <summary>
        /// The base implementation is not called, so pressing back has no effect on this screen.
        /// </summary>
        public override void OnBackPressed()
        {
        }

        #endregion Pause / Start

        #endregion Life Cycle
    }
}
