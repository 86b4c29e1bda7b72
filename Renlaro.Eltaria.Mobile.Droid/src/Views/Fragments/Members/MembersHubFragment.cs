/*
 * Shows the member list inside the root activity and links it to the activity's search bar,
 * action-bar menu and title. The view model's change events keep the title at the result count and
 * rebuild the filter, search and sort buttons. Search events from the activity are subscribed in
 * OnStart and removed in OnStop, and the load-more scroll listener is reattached on each resume.
 * Typed search text reloads members with the new term, and the recycler rows receive fixed styling
 * through a static binding set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters;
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
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels.Members;
using Eltaria.Mobile.Core.ViewModels.Root;
using Eltaria.Mobile.EmbeddedResources;
using StaticBindableAdapter = Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Members
{
    [MvxFragmentPresentation(typeof(RootViewModel), Resource.Id.frame_layout, true, 2130772005, Resource.Animation.abc_fade_out,
        Resource.Animation.abc_fade_in, 2130772013)]
    public class MembersHubFragment : FragmentBase<MembersHubViewModel>
    {
        /// <summary>
        /// Last search text seen; it is kept in the fragment so ConfigureOptionsMenu can restore it
        /// into the search bar.
        /// </summary>
        private string _query = null;
        /// <summary>
        /// Set only while ConfigureOptionsMenu expands the search bar, so query-change events
        /// raised synchronously during that expansion are ignored.
        /// </summary>
        private bool _searchIsExpanding = false;
        protected override int FragmentId => Resource.Layout.fragment_members_hub;
        protected override bool ShouldLockDrawerMenu => true;
        protected override int SelectedMenuEntryId => Resource.Id.nav_member_hub;

        private View _view;
        /// <summary>
        /// Held so the same instance can be removed on stop and before a new one is attached.
        /// </summary>
        private LoadMoreMembersOnScrollListener _scrollListener;

        /// <summary>The host activity, which holds the search bar and menu this screen drives.</summary>
        private RootActivity RootActivity => Activity as RootActivity;

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            if (view == null)
                return;

            AppLogger.Instance.TrackView(this);

            InitLayout();
        }

        public override void OnViewModelSet()
        {
            if (ViewModel != null)
            {
                // Removed again in OnDestroy; without that, the view model would keep calling into
                // a destroyed fragment.
                ViewModel.PropertyChanged += ViewModelOnPropertyChanged;
            }
        }

        public override void OnResume()
        {
            var recyclerView = View.FindViewById<RecyclerView>(Resource.Id.recyclerView);
            // Removing the earlier listener first keeps repeated resumes from stacking listeners
            // that would each request the next page.
            if (_scrollListener != null)
                recyclerView?.RemoveOnScrollListener(_scrollListener);
            _scrollListener = new LoadMoreMembersOnScrollListener(() => { ViewModel.LoadNextMembersCommand.Execute(); });
            recyclerView?.AddOnScrollListener(_scrollListener);

            base.OnResume();
        }

        public override void OnStop()
        {
            base.OnStop();

            // Mirrors the subscriptions made in OnStart, so a stopped fragment no longer reacts to
            // the shared search bar.
            RootActivity.SearchQueryChanged -= OnSearchQueryChanged;
            RootActivity.SearchClicked -= OnSearchClicked;
            RootActivity.SearchClosed -= OnSearchClosed;
            RootActivity.SearchQuerySubmitted -= OnSearchQuerySubmitted;
            View.FindViewById<RecyclerView>(Resource.Id.recyclerView)?.RemoveOnScrollListener(_scrollListener);
        }

        public override void OnDestroy()
        {
            base.OnDestroy();

            if (ViewModel != null)
            {
                ViewModel.PropertyChanged -= ViewModelOnPropertyChanged;
            }
        }

        private void ViewModelOnPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            if (propertyChangedEventArgs.PropertyName == nameof(MembersHubViewModel.MembersPagingInfos) && ViewModel.MembersPagingInfos != null)
            {
                // A total above 1 uses the plural label, while 1 and 0 both use the singular one;
                // for example, a total of 12 gives "12" followed by the plural label.
                var resultString = ViewModel.MembersPagingInfos.Total > 1 ? MembersStrings.TxtResultsLabel : MembersStrings.TxtResultLabel;
                RootActivity.SetSupportActionBarTitle( $"{ViewModel.MembersPagingInfos.Total} {resultString}" );
            }

            if (propertyChangedEventArgs.PropertyName == nameof(MembersHubViewModel.SortingCriteriasViewModel))
            {
                // The filters button appears only when at least one filter is not empty, and the
                // sort button only when at least one sorting criterion exists; search is always
                // shown.
                var eltariaActionBar = new EltariaActionBarBuilder()
                    .ShowMembersFiltersButton(ViewModel != null &&
                                              ViewModel.FiltersViewModel != null &&
                                              ViewModel.FiltersViewModel.Filters.Safe().Any(f => !f.IsEmpty))
                    .ShowSearchButton(true)
                    .ShowSortButton(ViewModel != null &&
                                    ViewModel.SortingCriteriasViewModel != null &&
                                    ViewModel.SortingCriteriasViewModel.SortingCriterias.Safe().Any())
                    .Build();

                RootActivity.FormatEltariaMenu(eltariaActionBar);
            }

            if (propertyChangedEventArgs.PropertyName == nameof(MembersHubViewModel.FiltersViewModel))
            {
                var eltariaActionBar = new EltariaActionBarBuilder()
                    .ShowMembersFiltersButton(ViewModel != null &&
                                              ViewModel.FiltersViewModel != null &&
                                              ViewModel.FiltersViewModel.Filters.Safe().Any(f => !f.IsEmpty))
                    .ShowSearchButton(true)
                    .ShowSortButton(ViewModel != null &&
                                    ViewModel.SortingCriteriasViewModel != null &&
                                    ViewModel.SortingCriteriasViewModel.SortingCriterias.Safe().Any())
                    .Build();

                RootActivity.FormatEltariaMenu(eltariaActionBar);
            }
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            ConfigureOptionsMenu();

            // Clears the title until paging information arrives.
            RootActivity.SetSupportActionBarTitle(string.Empty);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            _view = base.OnCreateView(inflater, container, savedInstanceState);
            return _view;
        }

        public override void OnStart()
        {
            base.OnStart();
            // Rebuilt on every start so the menu matches the current filters and sorting when the
            // user returns to this screen.
            var eltariaActionBar = new EltariaActionBarBuilder()
                .ShowMembersFiltersButton(ViewModel != null &&
                                          ViewModel.FiltersViewModel != null &&
                                          ViewModel.FiltersViewModel.Filters.Safe().Any(f => !f.IsEmpty))
                .ShowSearchButton(true)
                .ShowSortButton(ViewModel != null &&
                                ViewModel.SortingCriteriasViewModel != null &&
                                ViewModel.SortingCriteriasViewModel.SortingCriterias.Safe().Any())
                .Build();

            RootActivity.FormatEltariaMenu(eltariaActionBar);

            RootActivity.SearchQueryChanged += OnSearchQueryChanged;
            RootActivity.SearchClicked += OnSearchClicked;
            RootActivity.SearchClosed += OnSearchClosed;
            RootActivity.SearchQuerySubmitted += OnSearchQuerySubmitted;
        }

        private void OnSearchQuerySubmitted(object sender, string e)
        {
        }

        private void OnSearchClosed(object sender, EventArgs e)
        {
            RootActivity.CollapseSearch(true);
        }

        private void OnSearchClicked(object sender, EventArgs e)
        {
            RootActivity.ExpandSearch(true);
        }

        private async void OnSearchQueryChanged(object sender, string query)
        {
            // Skips events caused by restoring the search bar in ConfigureOptionsMenu.
            if (_searchIsExpanding)
            {
                return;
            }

            // Stored even when too short to search, so the text can be restored later.
            _query = query;

            // Clearing the box reloads only when a search term is active; for example, erasing
            // "abc" resets the term to empty and reloads, while erasing with no active term does
            // nothing.
            if (query.IsNullOrWhiteSpace() && ViewModel.CurrentMembersRequest.SearchTerm.IsNotNullOrWhiteSpace())
            {
                ViewModel.CurrentMembersRequest.SearchTerm = string.Empty;

                // IsLoading brackets the awaited load so the view can show progress.
                ViewModel.IsLoading = true;
                await ViewModel.LoadMembers();
                ViewModel.IsLoading = false;
            }
            else if (!string.IsNullOrEmpty(_query) && _query.Length >= 3)
            {
                // Searches start at three characters: "ab" changes nothing, while "abc" becomes
                // the request's term and triggers a reload.
                ViewModel.CurrentMembersRequest.SearchTerm = _query;

                ViewModel.IsLoading = true;
                await ViewModel.LoadMembers();
                ViewModel.IsLoading = false;
            }
        }

        protected override void SetSupportActionLeftButton()
        {
            RootActivity.SetBackArrow();
        }

        public override bool OnBackPressed()
        {
            // Without a host activity, the press is reported as unhandled.
            if (Activity == null)
            {
                return false;
            }

            // Otherwise the root handles first-level back navigation, a message requests the side
            // menu toggle with true, and the press is consumed.
            RootActivity.FirstLevelNavigationBackPressed();
            EltariaMvxMessenger.Instance.Publish(new ToggleSideNavigationMenu(this, true));
            return true;
        }
        
        private void ConfigureOptionsMenu()
        {
            // Reads the search widget from the root's options menu, so that menu must already
            // exist when OnCreate runs.
            var searchView = (AndroidX.AppCompat.Widget.SearchView) RootActivity.OptionsMenu.FindItem(Resource.Id.action_search).ActionView;

            // Only a previously stored non-blank query is restored; on a first creation _query is
            // still null and nothing changes.
            if (_query.IsNotNullOrWhiteSpace())
            {
                _searchIsExpanding = true;
                RootActivity.ExpandSearch(false);
                _searchIsExpanding = false;

                // The text is restored with false passed to SetQuery, then focus is taken off the
                // search field.
                RootActivity.SetQuery(_query, false);
                searchView.ClearFocus();
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Resource.Id.menuItem_MembersFilters)
            {
                ViewModel.ToggleMembersFiltersMenuCommand.Execute(null);
                return true;
            }

            if (item.ItemId == Resource.Id.menuItem_Sort)
            {
                ViewModel.ToggleSortingMenuCommand.Execute(null);
                return true;
            }

            // Every other item is also reported as handled.
            return true;
        }

        private void InitLayout()
        {
            var recyclerView = View.FindViewById<MvxRecyclerView>(Resource.Id.recyclerView);
            // The adapter receives the fragment's binding context and the static per-view styling
            // built below.
            recyclerView.Adapter =
                new StaticBindableAdapter.StaticBindableRecyclerAdapter(BindingContext as IMvxAndroidBindingContext, GetStaticBindingSet());

            // A null animator turns off item change animations in the list.
            recyclerView.SetItemAnimator(null);

            // Sets the title immediately when paging data already exists, because the change event
            // may have fired before this view was made.
            if (ViewModel.MembersPagingInfos != null)
            {
                var resultString = ViewModel.MembersPagingInfos.Total > 1 ? MembersStrings.TxtResultsLabel : MembersStrings.TxtResultLabel;
                RootActivity.SetSupportActionBarTitle( $"{ViewModel.MembersPagingInfos.Total} {resultString}" );
            }
        }

        private IDictionary<int, StaticBindableAdapter.StaticBindingSet> GetStaticBindingSet()
        {
            var staticBindingSetDictionary = new Dictionary<int, StaticBindableAdapter.StaticBindingSet>();

            var mediaBindingSet = new StaticBindableAdapter.StaticBindingSet();

            // Each Bind picks a child view by id, and Do applies a fixed styling action to it: a
            // circle background for the online indicator, normal and bold 15-size text, date
            // formatting, and the theme's separator color.
            mediaBindingSet.Bind<View>(Resource.Id.onlineIndicator)
                .Do(view => view.SetBackgroundResource("circle".ToDrawableResourceId()));

            mediaBindingSet.Bind<TextView>(Resource.Id.pseudonymText)
                .Do(textView => ThemeHelper.FormatViewText(textView, TypefaceStyle.Normal, 15));

            mediaBindingSet.Bind<TextView>(Resource.Id.loginText)
                .Do(textView => ThemeHelper.FormatViewText(textView, TypefaceStyle.Bold, 15));

            mediaBindingSet.Bind<TextView>(Resource.Id.txtLastUpdateTime)
                .Do(textView => ThemeHelper.FormatViewTextDateTime(textView));

            mediaBindingSet.Bind<View>(Resource.Id.lineSeparator)
                .Do(v => v.SetBackgroundColor(ThemeService.Instance.ListSeparatorColor.ToAndroidColor()));

            // All the styling is registered under this single integer key; no other key is added.
            staticBindingSetDictionary.Add(2131427639, mediaBindingSet);

            return staticBindingSetDictionary;
        }
    }
}
