/*
 * Runs the invitation registration screen: OnCreate loads the layout, applies theme colors and
 * fills two recycler views whose item views are styled through static binding sets. A button tap
 * runs the view model's FinalizeRegistrationCommand. The view model reaches the user in two ways:
 * a change to ToastMessage is shown as a toast, and popup requests from the messenger are shown
 * while the activity is between OnResume and OnStop. The hardware back button is ignored.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using Renlaro.Eltaria.Mobile.Droid.Messenging.Messages.Base;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels.Access;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Plugin.Messenger;
using Serilog;
using MvvmCross.DroidX.RecyclerView;
using AndroidX.CoordinatorLayout.Widget;
using AndroidX.RecyclerView.Widget;
using Renlaro.Eltaria.Mobile.Droid.Helpers.RecyclerViewHelper;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Invitation {
    /// <summary>
    /// Locked to portrait, so rotating the device does not recreate the activity.
    /// </summary>
    [Activity(Theme = "@style/AppTheme", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class InvitationRegistrationActivity : BaseActivity<InvitationRegistrationViewModel> {
        #region variables

        /// <summary>
        /// Holds the popup subscription taken in OnResume, so OnStop can release that same
        /// subscription.
        /// </summary>
        private MvxSubscriptionToken _showDialogMessageToken;
        private MvxSubscriptionToken _toastMessageToken;

        /// <summary>
        /// Kept as a field so OnDestroy can detach the click handler and dispose the button.
        /// </summary>
        private Button _openRegisterButton;

        private CoordinatorLayout _coordinatorLayout;

        #endregion

        #region override

        /// <summary>
        /// Attaches the handler as soon as a view model is assigned; OnDestroy removes it, so a
        /// destroyed activity no longer reacts to the view model.
        /// </summary>
        protected override void OnViewModelSet() {
            ViewModel.PropertyChanged += ViewModel_PropertyChanged;
        }

        /// <summary>
        /// Every other property name falls through; the toast text is read from the view model when
        /// the event fires.
        /// </summary>
        void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e) {
            if (e.PropertyName == nameof(ViewModel.ToastMessage)) {
                XService.Instance.ToasterClient.DisplayToast(ViewModel.ToastMessage);
            }
        }

        #endregion

        #region lifecycle

        protected override void OnCreate(Bundle bundle) {
            base.OnCreate(bundle);

            AppLogger.Instance.TrackView(this);

            // The layout must be set before SetCustomColors, InitPolicies and the FindViewById
            // calls below, because each of them looks up views in it.
            SetContentView(Resource.Layout.activity_invitation_registration);

            SetCustomColors();

            InitPolicies();

            this._coordinatorLayout = FindViewById<CoordinatorLayout>(Resource.Id.parent_activity_invitation_registration);

            this._openRegisterButton = FindViewById<Button>(Resource.Id.button_open_register_activity_invitation_registration);
            // Paired with the removal in OnDestroy.
            this._openRegisterButton.Click += RegisterClicked;
        }

        /// <summary>
        /// Detaches both handlers before base.OnDestroy.
        /// </summary>
        protected override void OnDestroy() {
            this.ViewModel.PropertyChanged -= ViewModel_PropertyChanged;
            this._openRegisterButton.Click -= RegisterClicked;
            // The button is disposed and the field nulled, so no reference to it outlives the
            // activity.
            this._openRegisterButton.Dispose();
            this._openRegisterButton = null;

            base.OnDestroy();
        }

        /// <summary>
        /// Set custom colors for this view
        /// </summary>
        void SetCustomColors() {
            // Colors are read from ThemeService once, at creation; a later theme change shows only
            // after the activity is created again.
            FindViewById<View>(Resource.Id.view_background_color_activity_invitation_registration).SetBackgroundColor(ThemeService.Instance.LoginRegisterFormBackgroundColor.ToAndroidColor());
            FindViewById<FrameLayout>(Resource.Id.layout_parent_activity_invitation_registration).SetBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());
            ThemeHelper.FormatViewText(FindViewById<TextView>(Resource.Id.textview_complete_registration_activity_invitation_registration), Android.Graphics.TypefaceStyle.Normal, 15);

            // The adapter receives a map from item layout id to binding set; items built from a
            // mapped layout get that set's styling.
            var recyclerView = base.FindViewById<MvxRecyclerView>(Resource.Id.right_recycler_view_activity_invitation_registration);
            recyclerView.Adapter = new StaticBindableRecyclerAdapter(base.BindingContext as IMvxAndroidBindingContext, this.GetInfosBindingSet());
        }

        /// <summary>
        /// Styles the info items: the title gets normal weight at size 15 and the icon background
        /// is tinted with the theme's button color.
        /// </summary>
        private IDictionary<int, StaticBindingSet> GetInfosBindingSet() {
            var result = new Dictionary<int, StaticBindingSet>();
            var articleBindingSet = new StaticBindingSet();

            articleBindingSet.Bind<TextView>(Resource.Id.title_textview_item_infos_no_requests).Do(textView => { ThemeHelper.FormatViewText(textView, Android.Graphics.TypefaceStyle.Normal, 15); });
            articleBindingSet.Bind<ImageView>(Resource.Id.icon_background_imageview_item_infos_no_requests).Do(view => {
                view.SetColorFilter(ThemeService.Instance.ButtonsColor.ToAndroidColor());
            });

            result.Add(Resource.Layout.item_layout_info_no_requests, articleBindingSet);

            return result;
        }

        #endregion

        #region methods

        /// <summary>
        /// Triggers when registration submit clicked
        /// </summary>
        void RegisterClicked(object sender, EventArgs args) {
            ViewModel.FinalizeRegistrationCommand.Execute();
        }

        /// <summary>
        /// The subscription is renewed on each resume, and the token field lets OnStop release it.
        /// </summary>
        protected override void OnResume() {
            base.OnResume();

            EltariaMvxMessenger.Instance.SubscribeOnMainThread<ShowAndroidPopupRequest>(ref _showDialogMessageToken, OnShowPopupMessageReceived);
        }

        protected override void OnStop() {
            base.OnStop();

            // Released on stop, so popup requests sent while the activity is stopped are not shown
            // here.
            EltariaMvxMessenger.Instance.Unsubscribe<ShowAndroidPopupRequest>(ref _showDialogMessageToken);
            // Clears the busy flag whenever the activity leaves the screen, so it is not left set
            // while the activity is stopped.
            ViewModel.IsBusy = false;
        }

        void OnShowPopupMessageReceived(ShowAndroidPopupRequest message) {
            // Shown through this activity's support fragment manager.
            message.ShowPopup(this.SupportFragmentManager);
        }

        /// <summary>
        /// Overridden with an empty body, so the back button cannot close this screen.
        /// </summary>
        public override void OnBackPressed() {
            //do nothing
        }
        /// <summary>
        /// Fills the policies list with the same kind of adapter and passes 8 as the spacing
        /// between its items.
        /// </summary>
        private void InitPolicies()
        {
            var recyclerView = base.FindViewById<MvxRecyclerView>(Resource.Id.recycler_policies_activity_invitation_registration);
            recyclerView.Adapter = new StaticBindableRecyclerAdapter(BindingContext as IMvxAndroidBindingContext, GetStaticBindingSet());
            recyclerView.AddItemDecoration(new VerticalSpaceItemDecoration(8));
        }
        /// <summary>
        /// Maps the policy button layout to a set that formats its text at size 16, one step larger
        /// than the 15 used for the other texts here.
        /// </summary>
        private IDictionary<int, StaticBindingSet> GetStaticBindingSet()
        {
            var result = new Dictionary<int, StaticBindingSet>();
            var articleBindingSet = new StaticBindingSet();

            articleBindingSet.Bind<TextView>(Resource.Id.textview_item_policy_button).Do(textView => {
            	ThemeHelper.FormatViewText(textView, Android.Graphics.TypefaceStyle.Normal, 16);
            });

            result.Add(Resource.Layout.item_policy_button, articleBindingSet);
            
            return result;
        }
        
        #endregion
    }
}
