/*
 * Shows the invitations list of an InvitationsHubViewModel inside the RootViewModel content frame
 * and wires it to the host activity's action bar and search. OnCreate clears the title and
 * re-expands search with the stored query, OnViewCreated styles the views and installs the
 * expandable adapter, OnStart builds the action bar and subscribes to the search events, and
 * OnStop unsubscribes them. OnResume attaches a scroll listener that runs
 * LoadNextInvitationsCommand and is given the back-to-top button. Typed search text becomes the
 * view model's request query and reloads the list. Paging total changes set the title, and every
 * cast of Activity to RootActivity throws if another activity hosts the fragment.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.ExpandableItemsAdapter;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using Renlaro.Eltaria.Mobile.Droid.Listeners;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Base;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Messenging.Menus;
using Eltaria.Mobile.Core.ViewModels.Invitations;
using Eltaria.Mobile.Core.ViewModels.Root;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.EmbeddedResources;
using StaticBindableAdapter = Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Invitations
{
    /// <summary>
    /// Placed in content_frame of the activity hosting RootViewModel, with slide-from-right and
    /// slide-to-left for enter and exit, and the mirrored slides for pop enter and pop exit.
    /// </summary>
    [MvxFragmentPresentation(
        typeof(RootViewModel),
        Resource.Id.content_frame,
        true,
        Resource.Animation.slide_from_right, Resource.Animation.slide_to_left, Resource.Animation.slide_from_left, Resource.Animation.slide_to_right)]
    [Register("renlaro.eltaria.mobile.droid.views.fragments.invitations.InvitationsHubFragment")]
    public class InvitationsHubFragment : FragmentBase<InvitationsHubViewModel>
    {
        /// <summary>
        /// Last query accepted by OnSearchQueryChanged; ConfigureOptionsMenu writes it back into
        /// the search view when the fragment is created again.
        /// </summary>
        private string _query;
        /// <summary>
        /// Kept so that OnResume and OnStop can detach the exact listener they attached, leaving at
        /// most one listener loading further pages.
        /// </summary>
        private LoadMoreMembersOnScrollListener _scrollListener;
        /// <summary>
        /// True only while ConfigureOptionsMenu expands the search view in code, so any query
        /// change raised during that call does not start a load.
        /// </summary>
        bool _searchIsExpanding;
        View _view;

        protected override int FragmentId => Resource.Layout.fragment_invitations_hub;

        protected override int SelectedMenuEntryId => Resource.Id.nav_params_invitations_hub;

        protected override bool ShouldLockDrawerMenu => true;

        /// <summary>
        /// The matching unsubscribe is in OnDestroy, so the handler lives from view model
        /// assignment to fragment destruction.
        /// </summary>
        public override void OnViewModelSet()
        {
            if (ViewModel != null)
            {
                ViewModel.PropertyChanged += ViewModelOnPropertyChanged;
            }
        }

        public override void OnResume()
        {
            var recyclerView = View.FindViewById<MvxRecyclerView>(Resource.Id.invitations_list);
            var backToTopButton = View.FindViewById<ImageView>(Resource.Id.back_to_top);

            // Removing before adding leaves one click handler however many times the fragment
            // resumes.
            backToTopButton.Click -= BackToTopButtonClicked;
            backToTopButton.Click += BackToTopButtonClicked;
            // The previous listener is detached before a new one replaces the field, otherwise
            // both would fire and request the next page twice.
            if (_scrollListener != null)
            {
                recyclerView?.RemoveOnScrollListener(_scrollListener);
            }
            _scrollListener = new LoadMoreMembersOnScrollListener(() => ViewModel.LoadNextInvitationsCommand.Execute(), backToTopButton);

            if (recyclerView != null)
            {
                recyclerView.AddOnScrollListener(_scrollListener);
            }

            base.OnResume();
        }

        public override void OnStop()
        {
            base.OnStop();

            ((RootActivity)Activity).SearchQueryChanged -= OnSearchQueryChanged;
            ((RootActivity)Activity).SearchClicked -= OnSearchClicked;
            ((RootActivity)Activity).SearchClosed -= OnSearchClosed;
            ((RootActivity)Activity).SearchQuerySubmitted -= OnSearchQuerySubmitted;

            var recyclerView = View.FindViewById<MvxRecyclerView>(Resource.Id.invitations_list);
            var backToTopButton = View.FindViewById<ImageView>(Resource.Id.back_to_top);

            // Mirrors OnResume, so the button and list stop reacting while the fragment is not
            // visible.
            backToTopButton.Click -= BackToTopButtonClicked;

            // Without the list there is no listener to detach, so the method ends here.
            if (recyclerView == null)
            {
                return;
            }

            recyclerView.RemoveOnScrollListener(_scrollListener);
        }

        public override void OnDestroy()
        {
            base.OnDestroy();

            if (ViewModel != null)
            {
                ViewModel.PropertyChanged -= ViewModelOnPropertyChanged;
            }
        }

        /// <summary>
        /// Hides the button and jumps straight to the first row through the layout manager, with no
        /// smooth scroll.
        /// </summary>
        private void BackToTopButtonClicked(object sender, EventArgs e)
        {
            var membersList = View.FindViewById<MvxRecyclerView>(Resource.Id.invitations_list);

            View.FindViewById<ImageView>(Resource.Id.back_to_top).Visibility = ViewStates.Gone;
            membersList.GetLayoutManager().ScrollToPosition(0);
        }

        void ViewModelOnPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            // The title changes only for a positive total; with a null paging info or a total of 0
            // it keeps its last text, which is empty right after OnCreate.
            if (propertyChangedEventArgs.PropertyName == nameof(ViewModel.InvitationsPagingInfos) 
                && ViewModel.InvitationsPagingInfos != null 
                && ViewModel.InvitationsPagingInfos.Total > 0)
            {
                // Picks plural or singular wording: a total of 12 gives "12 " plus
                // TxtResultsLabel, a total of 1 gives "1 " plus TxtResultLabel.
                var totalResultsText = ViewModel.InvitationsPagingInfos.Total > 1 ? MembersStrings.TxtResultsLabel : MembersStrings.TxtResultLabel;

                ((RootActivity)Activity).SetSupportActionBarTitle($"{ViewModel.InvitationsPagingInfos.Total} {totalResultsText}");
            }
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            AppLogger.Instance.TrackView(this);

            // Runs before the view exists and needs the activity's options menu, which
            // ConfigureOptionsMenu reads.
            ConfigureOptionsMenu();

            ((RootActivity)Activity).SetSupportActionBarTitle(string.Empty);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Stored so the inflated root is kept with the fragment.
            _view = base.OnCreateView(inflater, container, savedInstanceState);

            return _view;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // Without a view there is nothing to style, so no adapter is installed.
            if (view ==  null)
            {
                return;
            }

            InitLayout();
        }

        public override void OnStart()
        {
            base.OnStart();

            // Action bar for this screen carries the members filters, send invite and search
            // buttons, and OnOptionsItemSelected handles the first two.
            var eltariaActionBar = new EltariaActionBarBuilder()
                    .ShowMembersFiltersButton()
                    .ShowSendInviteButton()
                    .ShowSearchButton()
                    .Build();

            ((RootActivity)Activity).FormatEltariaMenu(eltariaActionBar);

            ((RootActivity)Activity).SearchQueryChanged += OnSearchQueryChanged;
            ((RootActivity)Activity).SearchClicked += OnSearchClicked;
            ((RootActivity)Activity).SearchClosed += OnSearchClosed;
            ((RootActivity)Activity).SearchQuerySubmitted += OnSearchQuerySubmitted;
        }

        private void OnSearchQuerySubmitted(object sender, string e)
        {
        }

        private void OnSearchClosed(object sender, EventArgs e)
        {
            ((RootActivity)Activity).CollapseSearch();
        }

        private void OnSearchClicked(object sender, EventArgs e)
        {
            ((RootActivity)Activity).ExpandSearch();
        }

        /// <summary>
        /// The async void handler runs each load in turn: an empty query while the request still
        /// has one clears it and reloads the full list, two characters such as "ab" change nothing,
        /// and three or more such as "abc" become the request query before reloading.
        /// </summary>
        private async void OnSearchQueryChanged(object sender, string query)
        {
            // Skips events raised while search is being re-expanded in code, so restoring the view
            // does not trigger a reload.
            if (_searchIsExpanding)
            {
                return;
            }

            _query = query;

            // The first branch fires only when the request query is not already empty, so clearing
            // an already empty search does not reload.
            if (query.IsNullOrWhiteSpace() && ViewModel.CurrentInvitationsRequest.SearchQuery.IsNotNullOrWhiteSpace())
            {
                ViewModel.CurrentInvitationsRequest.SearchQuery = string.Empty;
                // IsLoading is raised around the await so the view model can show loading state
                // while invitations are fetched.
                ViewModel.IsLoading = true;
                await ViewModel.LoadInvitations();
                ViewModel.IsLoading = false;
            }
            else if (!string.IsNullOrEmpty(_query) && _query.Length >= 3)
            {
                ViewModel.CurrentInvitationsRequest.SearchQuery = _query;
                ViewModel.IsLoading = true;
                await ViewModel.LoadInvitations();
                ViewModel.IsLoading = false;
            }
        }

        /// <summary>
        /// This screen's left action bar slot shows a back arrow rather than the drawer toggle.
        /// </summary>
        protected override void SetSupportActionLeftButton()
        {
            ((RootActivity)Activity).SetBackArrow();
        }

        /// <summary>
        /// Returns true to mark the press as handled once the activity performs first-level back
        /// navigation and a message asks to toggle the side navigation menu; with no activity it
        /// returns false.
        /// </summary>
        public override bool OnBackPressed()
        {
            if (Activity == null)
            {
                return false;
            }

            ((RootActivity)Activity).FirstLevelNavigationBackPressed();
            
            EltariaMvxMessenger.Instance.Publish(new ToggleSideNavigationMenu(this, true));

            return true;
        }

        void ConfigureOptionsMenu()
        {
            try
            {
                // The null-conditional yields a null menu when Activity is null, and the FindItem
                // call then throws into the catch below, so OnCreate goes on after logging.
                var currentMenu = ((RootActivity)Activity)?.OptionsMenu;

                var searchView = (AndroidX.AppCompat.Widget.SearchView)currentMenu.FindItem(Resource.Id.search).ActionView;

                // _query is null on first creation, so this only runs when the fragment instance
                // already held a query.
                if (!_query.IsNullOrWhiteSpace())
                {
                    _searchIsExpanding = true;
                    ((RootActivity)Activity).ExpandSearch(false);
                    _searchIsExpanding = false;
                    ((RootActivity)Activity).SetQuery(_query, false);
                    // Clearing focus leaves the restored query shown without the search field
                    // holding input focus.
                    searchView.ClearFocus();
                }
            }
            catch (System.Exception e)
            {
                AppLogger.Instance.TrackException(e);
            }
        }
        
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Ids other than the two cases fall through, and true is still returned, so every item
            // counts as handled here.
            switch (item.ItemId)
            {
                case Resource.Id.menuItem_NsvSendInviteLabel:
                    ViewModel.ShowSendInviteCommand.Execute();
                    break;
                case Resource.Id.menuItem_MembersFilters:
                    ViewModel.ToggleInvitationsFiltersMenuCommand.Execute();
                    break;
            }

            return true;
        }

        private void InitLayout()
        {
            // Header text is italic at size 15; the icon and progress bars take theme colors
            // converted to Android colors.
            View.FindViewById<TextView>(Resource.Id.invitations_hub_header_label).FormatViewText(TypefaceStyle.Italic, 15);
            View.FindViewById<ImageView>(Resource.Id.back_to_top).SetColorFilter(ThemeService.Instance.GoUpIconColor.ToAndroidColor(), PorterDuff.Mode.SrcIn);
            View.FindViewById<ProgressBar>(Resource.Id.loading_invitations_progress_bar).SetBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());
            View.FindViewById<ProgressBar>(Resource.Id.loading_invitations_list_progress_bar).SetBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());

            var invitationsSuggestionsList = View.FindViewById<MvxRecyclerView>(Resource.Id.invitations_list);
            // The adapter gets the MvvmCross binding context, the expanded-content and
            // edit-recipients view ids, and the per-layout static styling built below.
            invitationsSuggestionsList.Adapter = new ExpandableItemsAdapter((BindingContext as IMvxAndroidBindingContext), Resource.Id.invitation_extended_content, Resource.Id.edit_invitation_recipients, GetStaticBindingSet());

            // Setting a null item animator turns off the default RecyclerView change animations
            // when rows are rebound or expanded.
            invitationsSuggestionsList.SetItemAnimator(null);
        }

        /// <summary>
        /// Styling applied to every invitation row regardless of data, keyed by row layout id. Only
        /// eltaria_row_invitation has a set.
        /// </summary>
        IDictionary<int, StaticBindableAdapter.StaticBindingSet> GetStaticBindingSet()
        {
            var staticBindingSet = new Dictionary<int, StaticBindableAdapter.StaticBindingSet>();
            var invitationSetBindingSet = new StaticBindableAdapter.StaticBindingSet();

            // Each icon is tinted by a theme color: status and information icons use
            // ViewsForegroundColor, action icons use ButtonsColor.
            invitationSetBindingSet.BindImageView(Resource.Id.icon_status).TintByColorValue("ic_alert_circle_24dp", ThemeService.Instance.ViewsForegroundColor);
            invitationSetBindingSet.BindImageView(Resource.Id.resend_invite_icon).TintByColorValue("action_send_off_24dp", ThemeService.Instance.ButtonsColor);
            
            // Button captions come from the embedded Invitations strings, not from row data.
            invitationSetBindingSet.BindTextView(Resource.Id.icon_resend_invite).Text(global::Eltaria.Mobile.EmbeddedResources.Invitations.TxtResendButtonLabel);
            invitationSetBindingSet.BindTextView(Resource.Id.view_reminder).Text(global::Eltaria.Mobile.EmbeddedResources.Invitations.TxtCancelReminderButton);
            invitationSetBindingSet.BindImageView(Resource.Id.close_invite_button).TintByColorValue("ic_close_white_24dp", ThemeService.Instance.ButtonsColor);
            invitationSetBindingSet.BindImageView(Resource.Id.edit_invitation_recipients).TintByColorValue("ic_chevron_down_white_24dp", ThemeService.Instance.ButtonsColor);
            invitationSetBindingSet.BindImageView(Resource.Id.url_open_invitation).TintByColorValue("ic_information_24dp", ThemeService.Instance.ViewsForegroundColor);
            // The recipients line is bold at 15, the reminder and invitation dates get the
            // date-time format, and the two button labels are normal weight at 15.
            invitationSetBindingSet.Bind<TextView>(Resource.Id.invitation_recipients).Do(textView => textView.FormatViewText(TypefaceStyle.Bold, 15));
            invitationSetBindingSet.Bind<TextView>(Resource.Id.reminder_text).Do(textView => textView.FormatViewTextDateTime());
            invitationSetBindingSet.Bind<TextView>(Resource.Id.date_invitation).Do(textView => textView.FormatViewTextDateTime());
            invitationSetBindingSet.Bind<TextView>(Resource.Id.icon_resend_invite).Do(textView => textView.FormatViewText(TypefaceStyle.Normal, 15));
            invitationSetBindingSet.Bind<TextView>(Resource.Id.view_reminder).Do(textView => textView.FormatViewText(TypefaceStyle.Normal, 15));
            // The separator takes ListSeparatorColor as its background.
            invitationSetBindingSet.Bind<View>(Resource.Id.active_separator).Do(image => image.SetBackgroundColor(ThemeService.Instance.ListSeparatorColor.ToAndroidColor()));

            // The key is the row layout id, so the set is used for rows inflated from
            // eltaria_row_invitation.
            staticBindingSet.Add(Resource.Layout.eltaria_row_invitation, invitationSetBindingSet);

            return staticBindingSet;
        }
    }
}
