/*
 * Drives a screen for picking users to add to a chat. It fills two recycler lists, one for
 * selected users and one for search results, styled through static binding sets. It passes the
 * host activity's search events to the view model as member searches and asks for more members as
 * the results list scrolls. It rebuilds the action bar's Next, search and sort buttons from view
 * model state. Handlers are paired by lifecycle: search events from OnStart to OnStop, the scroll
 * listener from OnResume to OnStop, and PropertyChanged from OnViewModelSet to OnDestroy. _query
 * lives on the fragment instance, so ConfigureOptionsMenu can write it back into the search view
 * after the view is rebuilt.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using AndroidX.AppCompat.Widget;
using AndroidX.RecyclerView.Widget;

using MvvmCross;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Logging;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views.Fragments;

using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.Enum;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels.Chat;
using Eltaria.Mobile.Core.ViewModels.Members;
using Eltaria.Mobile.Core.ViewModels.Reactions;
using Eltaria.Mobile.Core.ViewModels.Root;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using Renlaro.Eltaria.Mobile.Droid.Listeners;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Base;
using StaticBindableAdapter = Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Chat
{
    /// <summary>
    /// Presented in the root view's content frame and added to the back stack, so back pops this
    /// screen with a fade out.
    /// </summary>
    [MvxFragmentPresentation(
        typeof(RootViewModel),
        Resource.Id.content_frame,
        AddToBackStack = true,
        EnterAnimation = global::Android.Resource.Animation.FadeIn,
        ExitAnimation = global::Android.Resource.Animation.FadeOut)]
    [Register("renlaro.eltaria.mobile.droid.views.fragments.chat.ChatAddUsersFragment")]
    public class ChatAddUsersFragment : FragmentBase<ChatAddUsersViewModel>
    {
        /// <summary>
        /// Kept because tapping this label toggles the view model's encryption flag.
        /// </summary>
        private TextView _isEncryptedLabel;
        /// <summary>
        /// Last query received from the search view; OnSearchQueryChanged writes it and
        /// ConfigureOptionsMenu reads it back.
        /// </summary>
        private string _query;
        /// <summary>
        /// Held in a field so that OnStop and the next OnResume can remove this exact instance.
        /// </summary>
        private LoadMoreMembersOnScrollListener _scrollListener;
        private bool _searchIsExpanding;
        private View _view;

        protected override int FragmentId
        {
            get
            {
                return Resource.Layout.fragment_chat_add_users;
            }
        }

        /// <summary>
        /// The id comes from the "MenuEntryChat" key through GetMenuEntryViewId, not from a fixed
        /// resource id.
        /// </summary>
        protected override int SelectedMenuEntryId
        {
            get
            {
                return "MenuEntryChat".GetMenuEntryViewId();
            }
        }

        /// <inheritdoc />
        protected override bool ShouldLockDrawerMenu => true;

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            // The base call runs first; with a null view the method stops before any adapter,
            // label or handler is set up.
            base.OnViewCreated(view, savedInstanceState);

            if (view == null)
            {
                return;
            }
            global::Eltaria.Mobile.Common.Services.AppLogger.Instance.TrackView(this);

            // Each list gets its own binding set, keyed by item layout, so selected rows and
            // search rows are styled differently.
            var userList = View.FindViewById<MvxRecyclerView>(Resource.Id.user_selected_list);
            userList.Adapter = new StaticBindableRecyclerAdapter(BindingContext as IMvxAndroidBindingContext, GetUSerListSelectedStaticBindingSet());
            // With no item animator, rows are added, removed or changed without RecyclerView's
            // default animations.
            userList.SetItemAnimator(null);
            var searchList = View.FindViewById<MvxRecyclerView>(Resource.Id.user_list);
            searchList.Adapter = new StaticBindableRecyclerAdapter(BindingContext as IMvxAndroidBindingContext, GetUSerListStaticBindingSet());
            searchList.SetItemAnimator(null);
            _isEncryptedLabel = view.FindViewById<TextView>(Resource.Id.chat_encryption_text);
            ThemeHelper.FormatViewTitle(_isEncryptedLabel);
            _isEncryptedLabel.Click += IsEncryptedClicked;
            var byHumanLabel = view.FindViewById<ImageView>(Resource.Id.chat_by_label);

            // This tint uses the single-argument SetColorFilter, not the SrcIn mode that the list
            // row icons use.
            var primary = ThemeService.Instance.ButtonsColor.ToAndroidColor();
            byHumanLabel.SetColorFilter(primary);
        }

        /// <summary>
        /// Each tap flips IsEncrypted; taps before the view model is set do nothing.
        /// </summary>
        private void IsEncryptedClicked(object sender, EventArgs e)
        {
            if (ViewModel == null)
            {
                return;
            }

            ViewModel.IsEncrypted = !ViewModel.IsEncrypted;
        }

        public override bool OnBackPressed()
        {
            // Back with an active search term clears the search and consumes the event; with no
            // term, false lets normal back navigation happen.
            if (ViewModel?.CurrentMembersRequest != null && ViewModel.CurrentMembersRequest.SearchTerm.IsNotNullOrWhiteSpace())
            {
                ViewModel.ResetSearchCommand.Execute();
                return true;
            }

            return false;
        }

        /// <summary>
        /// The subscription lasts until OnDestroy, so action bar updates keep arriving even while
        /// the fragment is stopped.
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
            // The load-more listener is made again on every resume and removed in OnStop, so only
            // one is attached while the screen is visible.
            var recyclerView = View.FindViewById<MvxRecyclerView>(Resource.Id.user_list);

            // Any listener left from an earlier resume is removed first, so a second resume does
            // not add a second listener.
            if (_scrollListener != null)
                recyclerView?.RemoveOnScrollListener(_scrollListener);
            // The listener decides when to call this lambda, and each call asks the view model for
            // the next page of members.
            _scrollListener = new LoadMoreMembersOnScrollListener(() =>
            {
                ViewModel.LoadNextMembersCommand.Execute();
            });

            recyclerView?.AddOnScrollListener(_scrollListener);

            (Activity as RootActivity).SetSupportActionBarTitle(string.Empty);

            // base.OnResume runs last, after the listener is attached and the title is cleared.
            base.OnResume();
        }

        /// <summary>
        /// Unsubscribes the four search handlers added in OnStart, so a stopped fragment no longer
        /// reacts to the activity's search bar.
        /// </summary>
        public override void OnStop()
        {
            base.OnStop();

            (Activity as RootActivity).SearchQueryChanged -= OnSearchQueryChanged;
            (Activity as RootActivity).SearchClicked -= OnSearchClicked;
            (Activity as RootActivity).SearchClosed -= OnSearchClosed;
            (Activity as RootActivity).SearchQuerySubmitted -= OnSearchQuerySubmitted;

            // The listener is detached here as well as at the start of OnResume, so the list is
            // not paged while the screen is hidden.
            View.FindViewById<MvxRecyclerView>(Resource.Id.user_list)?.RemoveOnScrollListener(_scrollListener);
        }

        /// <summary>
        /// Removes the PropertyChanged handler added in OnViewModelSet; base.OnDestroy runs first.
        /// </summary>
        public override void OnDestroy()
        {
            base.OnDestroy();

            if (ViewModel != null)
            {
                ViewModel.PropertyChanged -= ViewModelOnPropertyChanged;
            }
        }

        private void ViewModelOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs propertyChangedEventArgs)
        {
            // The action bar is rebuilt whenever the next-label flag or the sorting criteria
            // change, so the Next label and the sort button follow the view model.
            if (propertyChangedEventArgs.PropertyName == $"{nameof(ViewModel.ShouldDisplayNextLabel)}")
            {
                EltariaActionBar builder = new EltariaActionBarBuilder()
                   .ShowNextLabel(ViewModel != null && ViewModel.ShouldDisplayNextLabel)
                   .ShowSearchButton()
                   .ShowSortButton(ViewModel != null && ViewModel.SortingCriteriasViewModel != null && ViewModel.SortingCriteriasViewModel.SortingCriterias.Safe().Any())
                   .Build();
                (Activity as RootActivity).FormatEltariaMenu(builder);
            }
            // This branch builds the same bar as the one above; only one of the two names can
            // match a given event.
            if (propertyChangedEventArgs.PropertyName == $"{nameof(ViewModel.SortingCriteriasViewModel)}")
            {
                EltariaActionBar builder = new EltariaActionBarBuilder()
                   .ShowNextLabel(ViewModel != null && ViewModel.ShouldDisplayNextLabel)
                   .ShowSearchButton()
                   .ShowSortButton(ViewModel != null && ViewModel.SortingCriteriasViewModel != null && ViewModel.SortingCriteriasViewModel.SortingCriterias.Safe().Any())
                   .Build();
                (Activity as RootActivity).FormatEltariaMenu(builder);
            }
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
            // Runs once the activity exists, so that any query kept from before can be put back
            // into the search view.
            ConfigureOptionsMenu();
        }

        /// <summary>
        /// The view returned by the base class is also kept in _view.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            _view = base.OnCreateView(inflater, container, savedInstanceState);
            return _view;
        }

        /// <summary>
        /// The bar is built from current view model values. For example, with
        /// ShouldDisplayNextLabel false and two sorting criteria, it shows search and sort but no
        /// Next label. Without a view model, only search is shown.
        /// </summary>
        public override void OnStart()
        {
            base.OnStart();

            EltariaActionBar builder = new EltariaActionBarBuilder()
                .ShowNextLabel(ViewModel != null && ViewModel.ShouldDisplayNextLabel)
                .ShowSearchButton()
                .ShowSortButton(ViewModel != null && ViewModel.SortingCriteriasViewModel != null && ViewModel.SortingCriteriasViewModel.SortingCriterias.Safe().Any())
                .Build();
            (Activity as RootActivity).FormatEltariaMenu(builder);
            (Activity as RootActivity).SearchQueryChanged += OnSearchQueryChanged;
            (Activity as RootActivity).SearchClicked += OnSearchClicked;
            (Activity as RootActivity).SearchClosed += OnSearchClosed;
            (Activity as RootActivity).SearchQuerySubmitted += OnSearchQuerySubmitted;
        }

        /// <summary>
        /// Searches already run from OnSearchQueryChanged as the text changes, so a submit adds
        /// nothing here.
        /// </summary>
        private void OnSearchQuerySubmitted(object sender, string e)
        {
        }

        /// <summary>
        /// After collapsing the search view, the bar is rebuilt with the same flags as in OnStart.
        /// </summary>
        private void OnSearchClosed(object sender, EventArgs e)
        {
            (Activity as RootActivity).CollapseSearch();
            EltariaActionBar builder = new EltariaActionBarBuilder()
                .ShowNextLabel(ViewModel != null && ViewModel.ShouldDisplayNextLabel)
                .ShowSearchButton()
                .ShowSortButton(ViewModel != null && ViewModel.SortingCriteriasViewModel != null && ViewModel.SortingCriteriasViewModel.SortingCriterias.Safe().Any())
                .Build();
            (Activity as RootActivity).FormatEltariaMenu(builder);
        }

        private void OnSearchClicked(object sender, EventArgs e)
        {
            (Activity as RootActivity).ExpandSearch();
        }

        /// <summary>
        /// Example: typing "ab" does nothing; "abc" sets SearchTerm to "abc" and loads members.
        /// Going back to "ab" matches neither branch, so "abc" stays the term. Clearing to empty
        /// resets the search because a term is set.
        /// </summary>
        private async void OnSearchQueryChanged(object sender, string query)
        {
            // Query changes fired by ExpandSearch inside ConfigureOptionsMenu are ignored, so
            // restoring the search view does not start a search.
            if (_searchIsExpanding)
            {
                return;
            }

            _query = query;

            // An emptied query only resets the results when a search term is active, which avoids
            // reloading when nothing was filtered.
            if (query.IsNullOrWhiteSpace() && ViewModel.CurrentMembersRequest.SearchTerm.IsNotNullOrWhiteSpace())
            {
                // IsLoading is raised around the reset so the screen shows loading while results
                // are reloaded.
                ViewModel.IsLoading = true;
                await ViewModel.ResetSearchCommand.ExecuteAsync();
                ViewModel.IsLoading = false;
            }
            else if (!string.IsNullOrEmpty(_query) && _query.Length >= 3)
            {
                ViewModel.CurrentMembersRequest.SearchTerm = _query;
                ViewModel.IsLoading = true;
                // IsLoading stays true until the load finishes; if LoadMembers throws, it is not
                // reset, and the exception escapes this async void handler.
                await ViewModel.LoadMembers();
                ViewModel.IsLoading = false;
            }
        }


        /// <summary>
        /// On this screen the left action bar button is a back arrow, and ShouldLockDrawerMenu
        /// keeps the drawer locked.
        /// </summary>
        protected override void SetSupportActionLeftButton()
        {
            (Activity as RootActivity).SetBackArrow();
        }

        /// <summary>
        /// Puts a kept query back into the activity's search view: it expands search, writes the
        /// query back and clears focus so the field is not left focused.
        /// </summary>
        private void ConfigureOptionsMenu()
        {
            // Both flags are set before the try so the catch block can report them.
            // isOptionsMenuNull starts true and stays true if the activity is missing, is not a
            // RootActivity, or has no menu.
            bool isActivityNull = Activity == null;
            bool isOptionsMenuNull = true;
            // Any failure in restoring the search view is caught and logged with flags saying
            // whether the activity or its options menu was missing.
            try
            {
                var menu = (Activity as RootActivity).OptionsMenu;
                if (menu != null)
                {
                    isOptionsMenuNull = false;
                }

                // When the options menu is null this line throws, and the catch block below logs
                // it.
                var searchView = (AndroidX.AppCompat.Widget.SearchView)menu.FindItem(Resource.Id.menu_search).ActionView;

                // With no kept query, the search view is looked up but left as it is.
                if (_query.IsNotNullOrWhiteSpace())
                {
                    // The flag is set only while ExpandSearch runs, so query events it raises are
                    // ignored by OnSearchQueryChanged.
                    _searchIsExpanding = true;
                    (Activity as RootActivity).ExpandSearch(false);
                    _searchIsExpanding = false;
                    (Activity as RootActivity).SetQuery(_query, false);
                    searchView.ClearFocus();
                }
            }
            catch (Exception e)
            {
                global::Eltaria.Mobile.Common.Services.AppLogger.Instance.TrackException(
                    e,
                    new Dictionary<string, string>
                    {
                        { "isActivityNull", isActivityNull.ToString() },
                        { "isOptionsMenuNull", isOptionsMenuNull.ToString() }
                    });
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // The create room item runs its command and then continues; the method returns true
            // for every item, so no menu event reaches other handlers.
            if (item.ItemId == Resource.Id.menuItem_NextLabel)
            {
                // There is no return here, so execution moves on to the sort check, which does not
                // match this item.
                ViewModel.CreateRoomCommand.Execute();
            }
            // Opens or closes the sorting menu through the view model.
            if (item.ItemId == Resource.Id.menuItem_Sort)
            {
                ViewModel.ToggleSortingMenuCommand.Execute();
                return true;
            }          
            return true;
        }

        /// <summary>
        /// Rows of the selected users list only get their username text styled.
        /// </summary>
        private IDictionary<int, StaticBindableAdapter.StaticBindingSet> GetUSerListSelectedStaticBindingSet()
        {
            var bindings = new Dictionary<int, StaticBindableAdapter.StaticBindingSet>();

            var itemBindings = new StaticBindableAdapter.StaticBindingSet();
            itemBindings.Bind<TextView>(Resource.Id.fragment_add_users_item_username)
                .Do(textView =>
                        {
                            ThemeHelper.FormatViewText(textView);
                        });

            // The key is the item layout; these bindings apply only to rows that use
            // item_chat_add_users.
            bindings.Add(Resource.Layout.item_chat_add_users, itemBindings);
            return bindings;
        }

        /// <summary>
        /// Search result rows use a separate layout and get more styling: tinted icons, styled text
        /// and a themed bottom border.
        /// </summary>
        private IDictionary<int, StaticBindableAdapter.StaticBindingSet> GetUSerListStaticBindingSet()
        {
            var bindings = new Dictionary<int, StaticBindableAdapter.StaticBindingSet>();

            var itemBindings = new StaticBindableAdapter.StaticBindingSet();
            itemBindings.Bind<ImageView>(Resource.Id.fragment_add_users_item_avatar_image)
                .Do(view =>
                        {
                            // SrcIn tints every opaque pixel of the icon with the theme button
                            // colour and keeps the icon's transparency.
                            view.SetColorFilter(ThemeService.Instance.ButtonsColor.ToAndroidColor(), PorterDuff.Mode.SrcIn);
            });
            // This label gets the same SrcIn tint with the button colour as the avatar.
            itemBindings.Bind<ImageView>(Resource.Id.fragment_add_users_item_bs_label)
                .Do(view =>
                        {
                            view.SetColorFilter(ThemeService.Instance.ButtonsColor.ToAndroidColor(), PorterDuff.Mode.SrcIn);
            });
            itemBindings.Bind<TextView>(Resource.Id.fragment_add_users_item_username)
                .Do(textView =>
                        {
                            ThemeHelper.FormatViewText(textView);
                        });
            // The header text gets the same text styling as the username.
            itemBindings.Bind<TextView>(Resource.Id.fragment_add_users_item_header).Do(textView =>
                    {
                        ThemeHelper.FormatViewText(textView);
                        });
            // The row's bottom border uses the theme's list separator colour as its background.
            itemBindings.Bind<View>(Resource.Id.fragment_add_users_item_bottom_border).Do(v =>
                {
                    v.SetBackgroundColor(ThemeService.Instance.ListSeparatorColor.ToAndroidColor());
                });
            // These bindings apply only to rows inflated from item_chat_add_users_list.
            bindings.Add(Resource.Layout.item_chat_add_users_list, itemBindings);
            return bindings;
        }    
    }
}
