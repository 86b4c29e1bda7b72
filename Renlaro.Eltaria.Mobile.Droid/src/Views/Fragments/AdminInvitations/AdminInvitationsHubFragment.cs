using System;
using System.Collections.Generic;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.RecyclerView.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.ExpandableItemsAdapter;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using Renlaro.Eltaria.Mobile.Droid.Listeners;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Base;
using Google.Android.Material.TextField;
using Google.Android.Material.TextView;
using MvvmCross.Binding.Extensions;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels.Admin.AdminInvitations;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.AdminInvitations
{
    /// <summary>
    /// Hosted in the root view model's content frame and added to the back stack; popping back to
    /// it is inclusive, so it leaves the stack too.
    /// </summary>
    [MvxFragmentPresentation(typeof(global::Eltaria.Mobile.Core.ViewModels.Root.RootViewModel), Resource.Id.content_frame, true, 2130772005, 2130771969, 2130771968, 2130772013, int.MinValue, null, false, null, "", MvvmCross.Platforms.Android.Presenters.Attributes.MvxPopBackStack.Inclusive, false)]
    public class AdminInvitationsHubFragment : FragmentBase<AdminInvitationsHubViewModel>
    {
        /// <summary>
        /// Last search text typed; ConfigureOptionsMenu puts it back into the search view when it
        /// is not blank.
        /// </summary>
        private string _query;
        private LoadMoreMembersOnScrollListener _scrollListener;
        /// <summary>
        /// True while ConfigureOptionsMenu expands the search view itself, so the query-change
        /// events that raises do not start a reload.
        /// </summary>
        private bool _searchIsExpanding;
        private View _view;
        protected override int FragmentId => Resource.Layout.fragment__admin_invitations;

        protected override int SelectedMenuEntryId => Resource.Id.nav_admin_invitations;

        protected override bool ShouldLockDrawerMenu => true;

        /// <summary>
        /// This subscription is removed in OnDestroy, not OnStop, so the action bar title keeps
        /// updating while the fragment is stopped but not yet destroyed.
        /// </summary>
        public override void OnViewModelSet()
        {
            if (ViewModel != null)
                ViewModel.PropertyChanged += ViewModelOnPropertyChanged;
        }

        /// <summary>
        /// The click and scroll handlers added here are removed in OnStop, so each stop and resume
        /// pair leaves one of each attached.
        /// </summary>
        public override void OnResume()
        {
            var recyclerView = (RecyclerView) View.FindViewById<MvxRecyclerView>(Resource.Id.InvitationsList);
            var goUpButton = View.FindViewById<ImageView>(Resource.Id.goTop);

            goUpButton.Click -= BackToTopButtonClicked;
            goUpButton.Click += BackToTopButtonClicked;

            if (_scrollListener != null)
                recyclerView?.RemoveOnScrollListener(_scrollListener);
            // Scrolling near the end asks the view model for the next page, and the listener also
            // receives the go-to-top button.
            _scrollListener = new LoadMoreMembersOnScrollListener(() => { ViewModel.LoadNextInvitationsCommand.Execute(); }, goUpButton);

            if (recyclerView != null)
                recyclerView.AddOnScrollListener(_scrollListener);

            goUpButton.SetColorFilter(ThemeService.Instance.GoUpIconColor.ToAndroidColor(), PorterDuff.Mode.SrcIn);

            base.OnResume();
        }

        /// <summary>
        /// Undoes what OnStart and OnResume attach, so events the activity keeps raising no longer
        /// reach a fragment that is not shown.
        /// </summary>
        public override void OnStop()
        {
            base.OnStop();

            var mainActivity = (RootActivity) Activity;

            mainActivity.SearchQueryChanged -= OnSearchQueryChanged;
            mainActivity.SearchClicked -= OnSearchClicked;
            mainActivity.SearchClosed -= OnSearchClosed;
            mainActivity.SearchQuerySubmitted -= OnSearchQuerySubmitted;

            var recyclerView = (RecyclerView) View.FindViewById<MvxRecyclerView>(Resource.Id.InvitationsList);

            var goUpButton = View.FindViewById<ImageView>(Resource.Id.goTop);
            goUpButton.Click -= BackToTopButtonClicked;

            // A missing list means no scroll listener was added in OnResume, so there is nothing
            // to remove.
            if (recyclerView == null) return;

            recyclerView.RemoveOnScrollListener(_scrollListener);
        }

        public override void OnDestroy()
        {
            base.OnDestroy();

            if (ViewModel != null)
                ViewModel.PropertyChanged -= ViewModelOnPropertyChanged;
        }

        /// <summary>
        /// Hides the button at once instead of waiting for the scroll listener; ScrollToPosition
        /// jumps without smooth scrolling.
        /// </summary>
        private void BackToTopButtonClicked(object sender, EventArgs e)
        {
            var recyclerView = View.FindViewById<MvxRecyclerView>(Resource.Id.InvitationsList);
            var goUpButton = View.FindViewById<ImageView>(Resource.Id.goTop);

            goUpButton.Visibility = ViewStates.Gone;
            recyclerView.GetLayoutManager().ScrollToPosition(0);
        }

        /// <summary>
        /// Puts the total number of invitations in the action bar title, for example "12" followed
        /// by the plural label, or "1" followed by the singular one.
        /// </summary>
        private void ViewModelOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs propertyChangedEventArgs)
        {
            if (propertyChangedEventArgs.PropertyName != nameof(ViewModel.InvitationsPagingInfos)) return;

            // With no paging data or a zero total the title is left unchanged, which is the empty
            // string set in OnCreate.
            if (ViewModel.InvitationsPagingInfos == null || ViewModel.InvitationsPagingInfos.Total <= 0) return;

            var subtitle = ViewModel.InvitationsPagingInfos.Total > 1
                ? global::Eltaria.Mobile.EmbeddedResources.MembersStrings.TxtResultsLabel
                : global::Eltaria.Mobile.EmbeddedResources.MembersStrings.TxtResultLabel;

            ((RootActivity) Activity).SetSupportActionBarTitle(string.Format("{0} {1}", ViewModel.InvitationsPagingInfos.Total, subtitle));
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            AppLogger.Instance.TrackView(this);

            // Runs before the view exists, so it only works with the activity's options menu.
            ConfigureOptionsMenu();

            ((RootActivity) Activity).SetSupportActionBarTitle(string.Empty);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            if (view == null) return;

            InitLayout();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            _view = base.OnCreateView(inflater, container, savedInstanceState);

            return _view;
        }

        public override void OnStart()
        {
            base.OnStart();

            var caller = (RootActivity) Activity;

            // This screen's toolbar shows filter, search and send-invite actions.
            var eltariaActionBar =
                new EltariaActionBarBuilder()
                    .ShowMembersFiltersButton(true)
                    .ShowSearchButton(true)
                    .ShowSendInviteButton(true)
                    .Build();

            caller.FormatEltariaMenu(eltariaActionBar);

            caller.SearchQueryChanged += OnSearchQueryChanged;
            caller.SearchClicked += OnSearchClicked;
            caller.SearchClosed += OnSearchClosed;
            caller.SearchQuerySubmitted += OnSearchQuerySubmitted;
        }

        private void OnSearchQuerySubmitted(object sender, string e)
        {
        }

        private void OnSearchClosed(object sender, EventArgs e)
        {
            ((RootActivity) Activity).CollapseSearch(true);
        }

        private void OnSearchClicked(object sender, EventArgs e)
        {
            ((RootActivity) Activity).ExpandSearch(true);
        }

        /// <summary>
        /// Async void event handler: an exception thrown by LoadInvitations is not returned to any
        /// caller, and IsLoading stays true.
        /// </summary>
        private async void OnSearchQueryChanged(object sender, string query)
        {
            if (_searchIsExpanding) return;

            _query = query;

            // Searches start at three characters; shorter non-blank text neither searches nor
            // clears the search.
            if (!string.IsNullOrEmpty(_query) && _query.Length >= 3)
            {
                ViewModel.CurrentInvitationsRequest.SearchQuery = _query;
                ViewModel.IsLoading = true;
                await ViewModel.LoadInvitations();
                ViewModel.IsLoading = false;
            }
            else if (query.IsNullOrWhiteSpace() && ViewModel.CurrentInvitationsRequest.SearchQuery.IsNotNullOrWhiteSpace())
            {
                ViewModel.CurrentInvitationsRequest.SearchQuery = string.Empty;
                ViewModel.IsLoading = true;
                await ViewModel.LoadInvitations();
                ViewModel.IsLoading = false;
            }
        }

        protected override void SetSupportActionLeftButton()
        {
            ((RootActivity) Activity).SetBackArrow();
        }

        private void ConfigureOptionsMenu()
        {
            var research = (AndroidX.AppCompat.Widget.SearchView) ((RootActivity) Activity).OptionsMenu.FindItem(Resource.Id.action_search).ActionView;

            // Nothing to put back unless a previous query is kept.
            if (!_query.IsNotNullOrWhiteSpace()) return;
            // Hides the programmatic expand from OnSearchQueryChanged; the flag must be cleared
            // before SetQuery so the restored query is not ignored.
            _searchIsExpanding = true;
            ((RootActivity) Activity).ExpandSearch(false);
            _searchIsExpanding = false;
            ((RootActivity) Activity).SetQuery(_query, false);
            // Keeps the keyboard from opening just because the query was put back.
            research.ClearFocus();
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Resource.Id.menuItem_NsvSendInviteLabel)
            {
                ViewModel.ShowSendInviteCommand.Execute();
            }
            else if (item.ItemId == Resource.Id.menuItem_MembersFilters)
            {
                ViewModel.ToggleInvitationsFiltersMenuCommand.Execute(null);
            }

            // Returning true marks every menu item as handled, including ids that are not handled
            // here.
            return true;
        }

        private void InitLayout()
        {
            ThemeHelper.FormatViewText(View.FindViewById<TextView>(Resource.Id.csvTextView), TypefaceStyle.Italic, 15);

            View.FindViewById<ImageView>(Resource.Id.goTop).SetColorFilter(ThemeService.Instance.GoUpIconColor.ToAndroidColor(), PorterDuff.Mode.SrcIn);

            View.FindViewById<ProgressBar>(Resource.Id.progressBarAdminInvitationFooter).SetBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());
            View.FindViewById<ProgressBar>(Resource.Id.progressBarAdminInvitation).SetBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());

            var recyclerView = View.FindViewById<MvxRecyclerView>(Resource.Id.InvitationsList);
            // Items use an expandable layout, and the chevron image view is the toggle for each
            // row.
            recyclerView.Adapter = new ExpandableItemsAdapter(BindingContext as IMvxAndroidBindingContext,
                2131231945,
                Resource.Id.imageViewChevronDown,
                GetStaticBindingSet());

            // Turning off item animations stops rows from flickering when they expand or collapse.
            recyclerView.SetItemAnimator(null);
        }

        /// <summary>
        /// Static styling per item layout, keyed by layout id; only the invitation header item
        /// layout gets an entry.
        /// </summary>
        private IDictionary<int, StaticBindingSet> GetStaticBindingSet()
        {
            var bindingDic = new Dictionary<int, StaticBindingSet>();

            var binding = new StaticBindingSet();

            binding.BindImageView(Resource.Id.imageViewInvitationWarning).TintByColorValue("ic_alert_circle_24dp", ThemeService.Instance.ViewsForegroundColor);
            binding.BindImageView(Resource.Id.imageViewInvitationSettings).TintByColorName("ic_settings_24dp", "EltariaYellow");
            binding.BindImageView(Resource.Id.imageViewInvitationResend).TintByColorValue("action_send_off_24dp", ThemeService.Instance.ButtonsColor);

            binding.BindTextView(Resource.Id.textViewInvitationResend).Text(global::Eltaria.Mobile.EmbeddedResources.Invitations.TxtResendButtonLabel);
            binding.BindTextView(Resource.Id.textViewInvitationCancelReminder).Text(global::Eltaria.Mobile.EmbeddedResources.Invitations.TxtCancelReminderButton);

            binding.BindImageView(Resource.Id.imageViewInvitationCancelReminder).TintByColorValue("ic_close_white_24dp", ThemeService.Instance.ButtonsColor);

            binding.BindImageView(Resource.Id.imageViewChevronDown).TintByColorValue("ic_chevron_down_white_24dp", ThemeService.Instance.ButtonsColor);

            binding.BindImageView(Resource.Id.imageViewInvitationInformation).TintByColorValue("ic_information_24dp", ThemeService.Instance.ViewsForegroundColor);

            binding.Bind<TextView>(Resource.Id.textViewInvitationName).Do(textView => { ThemeHelper.FormatViewText(textView, TypefaceStyle.Bold, 15); });
            binding.Bind<TextView>(Resource.Id.textViewInvitationDateSent).Do(textView => { ThemeHelper.FormatViewTextDateTime(textView); });
            binding.Bind<TextView>(Resource.Id.textViewInvitationDateSign).Do(textView => { ThemeHelper.FormatViewTextDateTime(textView); });
            binding.Bind<TextView>(Resource.Id.textViewInvitationDateCancel).Do(textView => { ThemeHelper.FormatViewTextDateTime(textView); });
            binding.Bind<TextView>(Resource.Id.textViewInvitationResend).Do(textView => { ThemeHelper.FormatViewText(textView, TypefaceStyle.Normal, 15); });
            binding.Bind<TextView>(Resource.Id.textViewInvitationCancelReminder).Do(textView => { ThemeHelper.FormatViewText(textView, TypefaceStyle.Normal, 15); });

            binding.Bind<View>(Resource.Id.viewInvitationLineSeparator).Do(image => { image.SetBackgroundColor(ThemeService.Instance.ListSeparatorColor.ToAndroidColor()); });

            bindingDic.Add(Resource.Layout.fragment__admin_invitations_header_item, binding);

            return bindingDic;
        }
    }
}
