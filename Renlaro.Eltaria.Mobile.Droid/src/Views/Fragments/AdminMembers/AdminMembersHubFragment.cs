/*
 * Shows the admin member list as an expandable, paged RecyclerView with a back-to-top button, plus
 * search, filter and sort controls that live on the host RootActivity's action bar. The lifecycle
 * methods subscribe and unsubscribe in pairs: view-model property changes in OnViewModelSet and
 * OnDestroy, activity search events in OnStart and OnStop, and the scroll listener and button
 * click in OnResume and OnStop. Search text flows from the activity's SearchQueryChanged event
 * into the view model's CurrentMembersRequest, followed by a call to LoadMembers. When the view
 * model reports new paging infos, the action bar title shows the total count, and a change to the
 * sorting criteria rebuilds the action bar menu.
 */
using AndroidX.RecyclerView.Widget;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.ExpandableItemsAdapter;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using Renlaro.Eltaria.Mobile.Droid.Listeners;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Base;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels.Admin.AdminMembers;
using Eltaria.Mobile.Core.ViewModels.Root;
using Eltaria.Mobile.EmbeddedResources;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using Eltaria.Mobile.Common.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Extensions;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.AdminMembers
{
    /// <summary>
    /// Presented inside the RootViewModel host with the given container id; the remaining arguments
    /// add it to the back stack and set its four transition animations.
    /// </summary>
    [MvxFragmentPresentation(
        typeof(RootViewModel),
        2131231443,
        true,
        2130772005,
        2130771969,
        2130771968,
        2130772013)]
    public class AdminMembersHubFragment : FragmentBase<AdminMembersHubViewModel>
    {
        protected override int FragmentId => 2131427369;
        protected override int SelectedMenuEntryId => 2131230744;
        /// <summary>
        /// The host base class reads these three overrides for the layout, the highlighted menu
        /// entry and locking the drawer.
        /// </summary>
        protected override bool ShouldLockDrawerMenu => true;
        /// <summary>
        /// Holds the last query from the search box, so ConfigureOptionsMenu can put it back if the
        /// fragment is created again while this instance still has a value.
        /// </summary>
        private string _query;
        /// <summary>
        /// Kept in a field so that OnStop and the next OnResume remove the same listener instance
        /// they added.
        /// </summary>
        private LoadMoreMembersOnScrollListener _scrollListener;
        /// <summary>
        /// Set only while ConfigureOptionsMenu expands the search view, so OnSearchQueryChanged
        /// ignores any query change raised during that call.
        /// </summary>
        private bool _searchIsExpanding;
        private View _view;

        /// <summary>
        /// Subscription is released in OnDestroy; if ViewModel is null here, no handler is attached
        /// and title updates never happen.
        /// </summary>
        public override void OnViewModelSet()
        {
            if (ViewModel != null)
            {
                ViewModel.PropertyChanged += ViewModelOnPropertyChanged;
            }
        }

        /// <summary>
        /// Runs on every resume, so both subscriptions first remove earlier ones to keep a single
        /// active copy of each.
        /// </summary>
        public override void OnResume()
        {
            var recyclerView = View.FindViewById<MvxRecyclerView>(2131230968);
            var goUpButton = View.FindViewById<ImageView>(2131230966);
            // Removing before adding keeps exactly one handler from this fragment, even after
            // repeated resumes without a matching stop.
            goUpButton.Click -= BackToTopButtonClicked;
            goUpButton.Click += BackToTopButtonClicked;
            // A new listener is created on each resume; OnStop removes the one stored in
            // _scrollListener, so any earlier one is removed before the field is replaced.
            if (_scrollListener != null)
            {
                recyclerView?.RemoveOnScrollListener(_scrollListener);
            }
            // The listener receives the button, so it can change the button's state while
            // scrolling; the lambda asks the view model for the next page.
            _scrollListener =
                new LoadMoreMembersOnScrollListener(() => ViewModel.LoadNextMembersCommand.Execute(), goUpButton);

            recyclerView?.AddOnScrollListener(_scrollListener);

            base.OnResume();
        }
        
        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            // With no view there is nothing to set up, so the adapter is only installed when a
            // layout was inflated.
            if (view == null) return;
            InitLayout();
        }

        /// <summary>
        /// Undoes what OnStart and OnResume attached, so a stopped fragment no longer reacts to the
        /// shared activity's search events.
        /// </summary>
        public override void OnStop()
        {
            base.OnStop();
            ((RootActivity) Activity).SearchQueryChanged -= OnSearchQueryChanged;
            ((RootActivity) Activity).SearchClicked -= OnSearchClicked;
            ((RootActivity) Activity).SearchClosed -= OnSearchClosed;
            ((RootActivity) Activity).SearchQuerySubmitted -= OnSearchQuerySubmitted;
            var recyclerView = View.FindViewById<MvxRecyclerView>(2131230968);
            var goUpButton = View.FindViewById<ImageView>(2131230966);
            goUpButton.Click -= BackToTopButtonClicked;
            if (recyclerView == null) return;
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
        /// Hides the button before jumping, and scrolls the layout manager straight to the first
        /// item with no smooth animation.
        /// </summary>
        private void BackToTopButtonClicked(object sender, EventArgs e)
        {
            var mvxRecyclerView = View.FindViewById<MvxRecyclerView>(2131230968);
            var goUpButton = View.FindViewById<ImageView>(2131230966);
            goUpButton.Visibility = ViewStates.Gone;
            mvxRecyclerView.GetLayoutManager().ScrollToPosition(0);
        }

        /// <summary>
        /// The title counts the whole result set rather than the loaded page: Total 1 gives "1"
        /// with the singular label, Total 0 also uses the singular label, and Total 25 gives "25"
        /// with the plural label.
        /// </summary>
        private void ViewModelOnPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            if (propertyChangedEventArgs.PropertyName == "MembersPagingInfos"
                && ViewModel.MembersPagingInfos != null)
            {
                var resultLabel = ViewModel.MembersPagingInfos.Total > 1
                    ? MembersStrings.TxtResultsLabel
                    : MembersStrings.TxtResultLabel;
                ((RootActivity) Activity).SetSupportActionBarTitle(
                    $"{ViewModel.MembersPagingInfos.Total} {resultLabel}");
            }

            // The sort button is shown only once a SortingCriteriasViewModel exists, so the menu
            // is rebuilt when that property arrives or changes; the same builder runs in OnStart.
            if (propertyChangedEventArgs.PropertyName == nameof(ViewModel.SortingCriteriasViewModel))
            {
                var eltariaActionBar = new EltariaActionBarBuilder()
                    .ShowMembersFiltersButton(true)
                    .ShowSearchButton(true)
                    .ShowSortButton(ViewModel != null && ViewModel.SortingCriteriasViewModel != null)
                    .Build();
                ((RootActivity) Activity).FormatEltariaMenu(eltariaActionBar);
            }
        }

        /// <summary>
        /// ConfigureOptionsMenu needs the activity's OptionsMenu to already hold the search item;
        /// the title is then cleared until paging infos give a count.
        /// </summary>
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            AppLogger.Instance.TrackView(this);

            ConfigureOptionsMenu();
            ((RootActivity) Activity).SetSupportActionBarTitle(string.Empty);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            _view = base.OnCreateView(inflater, container, savedInstanceState);

            return _view;
        }

        /// <summary>
        /// Re-applies the action bar layout each time the fragment becomes visible, because the
        /// activity's menu is shared with other fragments.
        /// </summary>
        public override void OnStart()
        {
            base.OnStart();
            var eltariaActionBar = new EltariaActionBarBuilder()
                .ShowMembersFiltersButton(true)
                .ShowSearchButton(true)
                .ShowSortButton(ViewModel != null && ViewModel.SortingCriteriasViewModel != null)
                .Build();
            ((RootActivity) Activity).FormatEltariaMenu(eltariaActionBar);

            ((RootActivity) Activity).SearchQueryChanged += OnSearchQueryChanged;
            ((RootActivity) Activity).SearchClicked += OnSearchClicked;
            ((RootActivity) Activity).SearchClosed += OnSearchClosed;
            ((RootActivity) Activity).SearchQuerySubmitted += OnSearchQuerySubmitted;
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
        /// The search runs in two cases: when a search term is active and the box is cleared, the
        /// filter is removed, and when the text has at least three characters, it becomes the
        /// search term. For example, "ab" leaves the request unchanged, while "abc" sets SearchTerm
        /// and reloads. IsLoading is set around each awaited LoadMembers call.
        /// </summary>
        private async void OnSearchQueryChanged(object sender, string query)
        {
            if (_searchIsExpanding)
            {
                return;
            }

            _query = query;

            // Only clears and reloads when a term was actually applied, so clearing an already
            // empty box does not cause an extra load.
            if (query.IsNullOrWhiteSpace() && ViewModel.CurrentMembersRequest.SearchTerm.IsNotNullOrWhiteSpace())
            {
                ViewModel.CurrentMembersRequest.SearchTerm = string.Empty;
                ViewModel.IsLoading = true;
                await ViewModel.LoadMembers();
                ViewModel.IsLoading = false;
            }
            else if (!string.IsNullOrEmpty(_query) && _query.Length >= 3)
            {
                ViewModel.CurrentMembersRequest.SearchTerm = _query;
                ViewModel.IsLoading = true;
                await ViewModel.LoadMembers();
                ViewModel.IsLoading = false;
            }
        }

        protected override void SetSupportActionLeftButton()
        {
            ((RootActivity)Activity).SetBackArrow();
        }

        /// <summary>
        /// Restores a previous query without treating it as new input: ExpandSearch runs with the
        /// guard flag set, then SetQuery is called with false, and ClearFocus keeps the search view
        /// from taking focus.
        /// </summary>
        private void ConfigureOptionsMenu()
        {
            var menu = ((RootActivity) Activity).OptionsMenu;
            var menuItem = menu.FindItem(Resource.Id.menuItem_Search);

            var searchView = (AndroidX.AppCompat.Widget.SearchView) menuItem.ActionView;

            // On a fresh instance _query is null, so the search view is left collapsed.
            if (_query.IsNotNullOrWhiteSpace())
            {
                _searchIsExpanding = true;
                ((RootActivity) Activity).ExpandSearch(false);
                _searchIsExpanding = false;
                ((RootActivity) Activity).SetQuery(_query, false);
                searchView.ClearFocus();
            }
        }

        /// <summary>
        /// The filters item toggles its menu and falls through to return true. The sort item
        /// toggles its menu and returns false. Every other item returns true without calling the
        /// base implementation.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {

            if (item.ItemId == Resource.Id.menuItem_MembersFilters)
                ViewModel.ToggleMembersFiltersMenuCommand.Execute();
            if (item.ItemId == Resource.Id.menuItem_Sort)
            {
                ViewModel.ToggleSortingMenuCommand.Execute();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Installs the expandable adapter with the static bindings. Passing null to
        /// SetItemAnimator turns off RecyclerView's default change animations, so rows update in
        /// place. The go-up icon is tinted with the theme colour using SrcIn.
        /// </summary>
        private void InitLayout()
        {
            var recyclerView = View.FindViewById<MvxRecyclerView>(2131230968);
            recyclerView.Adapter =
                new ExpandableItemsAdapter(BindingContext as IMvxAndroidBindingContext,
                    2131231972,
                    2131231959,
                    GetStaticBindingSet());
            recyclerView.SetItemAnimator(null);
            View.FindViewById<ImageView>(2131230966).SetColorFilter(ThemeService.Instance.GoUpIconColor.ToAndroidColor(), PorterDuff.Mode.SrcIn);
        }

        /// <summary>
        /// Builds styling for one item layout, keyed by its resource id in the returned dictionary.
        /// Icons are tinted either by a named colour or by a theme colour value, and action labels
        /// get MembersStrings text with a normal 14-point style. The other text fields use 15-point
        /// styles or date formatting, and the separators take the theme's list separator colour.
        /// </summary>
        private IDictionary<int, StaticBindingSet> GetStaticBindingSet()
        {
            IDictionary<int, StaticBindingSet> expandableItemBindingSets =
                new Dictionary<int, StaticBindingSet>();
            var item = new StaticBindingSet();
            item.BindImageView(2131231968).TintByColorName("ic_check_white_24dp", "EltariaGreen");
            item.BindImageView(2131231970).TintByColorName("ic_close_white_24dp", "EltariaRed");
            // Gives this view the drawable resolved from the name "circle" as its background.
            item.Bind<View>(2131231960).Do(view =>
                view.SetBackgroundResource("circle".ToDrawableResourceId()));

            item.BindImageView(2131231964)
                .TintByColorValue("ic_close_white_24dp", ThemeService.Instance.ButtonsColor);
            item.BindTextView(2131231965).Text(MembersStrings.TxtDisableButton);
            item.Bind<TextView>(2131231965).Do(textView =>
                textView.FormatViewText(TypefaceStyle.Normal, 14f));

            item.BindImageView(2131231957)
                .TintByColorValue("ic_check_white_24dp", ThemeService.Instance.ButtonsColor);
            item.BindTextView(2131231958).Text(MembersStrings.TxtActivateButton);
            item.Bind<TextView>(2131231958).Do(textView =>
                textView.FormatViewText(TypefaceStyle.Normal, 14f));

            item.BindImageView(2131231973)
                .TintByColorValue("members_setadmin_24dp", ThemeService.Instance.ButtonsColor);
            item.BindTextView(2131231974)
                .Text(MembersStrings.TxtPromoteAdminButton);
            item.Bind<TextView>(2131231974).Do(textView =>
                textView.FormatViewText(TypefaceStyle.Normal, 14f));

            item.BindImageView(2131231980)
                .TintByColorValue("members_setadmin_24dp", ThemeService.Instance.ButtonsColor);
            item.BindTextView(2131231981)
                .Text(MembersStrings.TxtRevokeAdminButton);
            item.Bind<TextView>(2131231981).Do(textView =>
                textView.FormatViewText(TypefaceStyle.Normal, 14f));

            item.BindImageView(2131231969)
                .TintByColorName("members_isadmin_24dp", "EltariaYellow");
            // This image id is bound twice, once with a named tint here and once with a colour
            // filter below, and it is also passed to the adapter's constructor.
            item.BindImageView(2131231959)
                .TintByColorName("ic_chevron_down_white_24dp", "EltariaLightGray");

            item.BindImageView(2131231961)
                .TintByColorValue("members_contact_24dp", ThemeService.Instance.ButtonsColor);
            item.BindTextView(2131231962).Text(MembersStrings.TxtSendMailButton);
            item.Bind<TextView>(2131231962).Do(textView =>
                textView.FormatViewText(TypefaceStyle.Normal, 14f));

            item.BindImageView(2131231976)
                .TintByColorValue("members_profile_24dp", ThemeService.Instance.ButtonsColor);
            item.BindTextView(2131231977)
                .Text(MembersStrings.TxtPublicProfileButton);
            item.Bind<TextView>(2131231977).Do(textView =>
                textView.FormatViewText(TypefaceStyle.Normal, 14f));

            item.Bind<TextView>(2131231982).Do(textView => textView.FormatViewText(TypefaceStyle.Normal, 15f));
            item.Bind<TextView>(2131231983)
                .Do(textView => textView.FormatViewText(TypefaceStyle.Bold, 15f));
            // This field is formatted as a date and time rather than with a fixed font size.
            item.Bind<TextView>(2131231984)
                .Do(textView => textView.FormatViewTextDateTime());
            item.Bind<ImageView>(2131231959)
                .Do(img => img.SetColorFilter(ThemeService.Instance.ButtonsColor.ToAndroidColor()));
            item.Bind<TextView>(2131231971)
                .Do(textView => textView.FormatViewText(TypefaceStyle.Normal, 15f));
            item.Bind<TextView>(2131231979).Do(textView => textView.FormatViewText(TypefaceStyle.Normal, 15f));
            item.Bind<View>(2131231978)
                .Do(v => v.SetBackgroundColor(ThemeService.Instance.ListSeparatorColor.ToAndroidColor()));
            item.Bind<View>(2131231963)
                .Do(v => v.SetBackgroundColor(ThemeService.Instance.ListSeparatorColor.ToAndroidColor()));
            item.Bind<View>(2131231975)
                .Do(v => v.SetBackgroundColor(ThemeService.Instance.ListSeparatorColor.ToAndroidColor()));
            item.Bind<View>(2131231966)
                .Do(v => v.SetBackgroundColor(ThemeService.Instance.ListSeparatorColor.ToAndroidColor()));
            item.Bind<View>(2131231967)
                .Do(v => v.SetBackgroundColor(ThemeService.Instance.ListSeparatorColor.ToAndroidColor()));

            // Only one layout key is registered, so items whose layout uses a different key get
            // none of these bindings from this dictionary.
            expandableItemBindingSets.Add(2131427526, item);
            return expandableItemBindingSets;
        }
    }
}
