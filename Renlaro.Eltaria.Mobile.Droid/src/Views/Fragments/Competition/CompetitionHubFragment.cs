/*
 * Shows the competition screen as a tabbed pager with predictions, a leaderboard and, when the
 * view model reports a chat, a fan chat. The tabs are built only once the view model is loaded.
 * That happens either directly in OnCreateView or later from the IsLoaded property-change handler,
 * which reaches the view through _view. Page changes tell each child IViewPagerFragment whether it
 * is selected, and OnOptionsItemSelected uses that flag to forward menu items. Tab changes
 * recolour tab icons from the theme. A messenger subscription made in OnCreate and released in
 * OnDestroy can jump straight to the chat tab.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Android.App;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.ViewPager.Widget;
using Google.Android.Material.Tabs;
using MvvmCross.ViewModels;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Renlaro.Eltaria.Mobile.Droid.Views.Adapters;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Base;
using Renlaro.Eltaria.Mobile.Droid.ViewModels.Competition;
using Eltaria.DataObject.Chat;
using Eltaria.DataObject.Competition;
using Eltaria.DataObject.Push;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Messenging.Competition;
using Eltaria.Mobile.Core.Messenging.Menus;
using Eltaria.Mobile.Core.ViewModels.Chat;
using Eltaria.Mobile.Core.ViewModels.Competition;
using Xamarin.Essentials;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.EmbeddedResources;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Competition
{
    [MvxFragmentPresentation(typeof(global::Eltaria.Mobile.Core.ViewModels.Root.RootViewModel), Resource.Id.content_frame, addToBackStack: true, Resource.Animation.transition_check_in, 2130771969, 2130771968, Resource.Animation.transition_check_out, popBackStackMode: MvxPopBackStack.OnFirstLevelNavigationBackPressed)]
    [Android.Runtime.Register("renlaro.eltaria.mobile.droid.views.fragments.competition.CompetitionHubFragment")]
    public class CompetitionHubFragment : FragmentBase<CompetitionLeaderboardViewModel>, TabLayout.IOnTabSelectedListener, ViewPager.IOnPageChangeListener
    {
        #region Private Attributes

        /// <summary>
        /// Null until SetupTabs runs and again after ClearTabs, which is why the message handler
        /// checks it before use.
        /// </summary>
        private TabLayout _tabLayout;
        /// <summary>
        /// Inflated root kept from OnCreateView so the IsLoaded handler can build the tabs when
        /// loading finishes after the view was created; cleared in OnDestroy.
        /// </summary>
        private View _view;
        private ViewPager _viewPager;
        /// <summary>
        /// Passed by ref to both the subscribe call in OnCreate and the unsubscribe call in
        /// OnDestroy.
        /// </summary>
        private MvvmCross.Plugin.Messenger.MvxSubscriptionToken _goToFanzoneTabToken;

        #endregion

        #region Overriden Properties

        protected override int FragmentId => Resource.Layout.fragment_competition_hub;

        protected override int SelectedMenuEntryId => Resource.Id.nav_menu_competition;

        protected override bool ShouldLockDrawerMenu => true;

        #endregion

        #region Page changed events
        public void OnPageScrollStateChanged(int state)
        { }

        public void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels)
        {
        }

        /// <summary>
        /// Marks the page at position as selected and every other page as deselected, so IsSelected
        /// is meant to hold for one child at a time. Pages whose fragment does not implement
        /// IViewPagerFragment are skipped. SetupTabs and the message handler also call this
        /// directly after setting CurrentItem, so the children are notified even when the pager
        /// raises no callback.
        /// </summary>
        public void OnPageSelected(int position)
        {
            var pagerAdapter = _viewPager.Adapter as MvxViewPagerFragmentAdapter;
            if (null != pagerAdapter)
            {
                var selectedFragment = pagerAdapter.GetItem(position) as IViewPagerFragment;
                selectedFragment?.OnSelected();

                // Example: with three pages and position 2, Range(0, 3) minus {2} yields 0 and 1,
                // and both are deselected.
                foreach (var otherIndex in Enumerable.Range(0, pagerAdapter.Count).Except(new List<int> { position }))
                {
                    var otherFragment = pagerAdapter.GetItem(otherIndex) as IViewPagerFragment;
                    otherFragment?.OnDeselected();
                }
            }
        }

        #endregion

        #region Tab selected events

        /// <summary>
        /// Selected and reselected tabs are tinted with the theme's button colour. Tabs without an
        /// icon are left untouched because of the null-conditional call.
        /// </summary>
        public void OnTabReselected(TabLayout.Tab tab)
        {
            tab.Icon?.SetTint(global::Eltaria.Mobile.Theme.ThemeService.Instance.ButtonsColor.ToAndroidColor());
        }

        public void OnTabSelected(TabLayout.Tab tab)
        {
            tab.Icon?.SetTint(global::Eltaria.Mobile.Theme.ThemeService.Instance.ButtonsColor.ToAndroidColor());
        }

        /// <summary>
        /// An unselected tab icon takes the views background colour, so it is muted against the tab
        /// bar background that SetupTabs sets to the same colour.
        /// </summary>
        public void OnTabUnselected(TabLayout.Tab tab)
        {
            tab.Icon?.SetTint(global::Eltaria.Mobile.Theme.ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());
        }

        #endregion

        #region Fragment Lifecycle

        /// <summary>
        /// The handler attached here is detached in OnDestroy. It builds the tabs when IsLoaded
        /// becomes true after the view exists.
        /// </summary>
        public override void OnViewModelSet()
        {
            ViewModel.PropertyChanged += ViewModel_PropertyChanged;

            base.OnViewModelSet();
        }

        /// <summary>
        /// Reacts only to IsLoaded turning true; other properties and a change back to false are
        /// ignored. It builds the tabs from _view, which OnCreateView sets, so this path relies on
        /// the view having been created before loading finishes.
        /// </summary>
        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ViewModel.IsLoaded))
            {
                if (!ViewModel.IsLoaded)
                {
                    return;
                }

                SetSupportActionBarTitle();
                SetupTabs(_view);
            }
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            AppLogger.Instance.TrackView(this);
            // The handler runs on the main thread, as it changes the tab and pager views. The
            // token is released in OnDestroy.
            EltariaMvxMessenger.Instance.SubscribeOnMainThread<GoToFanzoneTabMessage>(ref _goToFanzoneTabToken, GoToFanzoneTabMessageReceived);
        }

        /// <summary>
        /// Index 2 is the fan chat only when the chat tab is visible. Without a chat the adapter
        /// has two pages, so the message is ignored, as it is before SetupTabs has run, since
        /// _tabLayout and _viewPager are null before that.
        /// </summary>
        private void GoToFanzoneTabMessageReceived(GoToFanzoneTabMessage message)
        {
            if (null == _tabLayout || null == _viewPager?.Adapter || _viewPager.Adapter.Count <= 2)
            {
                return;
            }

            _tabLayout.SmoothScrollingEnabled = true;
            _tabLayout.SetScrollPosition(2, 0, true);
            _viewPager.CurrentItem = 2;
            OnPageSelected(2);
        }

        /// <summary>
        /// If the view model is already loaded, the tabs are built straight away. Otherwise the
        /// view is returned without tabs, and ViewModel_PropertyChanged builds them once IsLoaded
        /// becomes true.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container,
            Bundle savedInstanceState)
        {
            _view = base.OnCreateView(inflater, container, savedInstanceState);

            if (!ViewModel.IsLoaded)
            {
                return _view;
            }

            SetSupportActionBarTitle();
            SetupTabs(_view);

            return _view;
        }

        /// <summary>
        /// Undoes what OnCreate, SetupTabs and OnViewModelSet registered: the messenger token, the
        /// tab listener, the pager adapter and the view model handler.
        /// </summary>
        public override void OnDestroy()
        {
            base.OnDestroy();

            EltariaMvxMessenger.Instance.Unsubscribe<GoToFanzoneTabMessage>(ref _goToFanzoneTabToken);

            _view = null;
            ClearTabs();

            ViewModel.PropertyChanged -= ViewModel_PropertyChanged;
        }

        /// <summary>
        /// The null checks let this run even when SetupTabs never ran, for example when the view
        /// model never finished loading.
        /// </summary>
        private void ClearTabs()
        {
            _tabLayout?.RemoveOnTabSelectedListener(this);
            _tabLayout = null;
            if (null != _viewPager)
            {
                _viewPager.Adapter = null;
            }

            _viewPager = null;
        }

        /// <summary>
        /// Without an activity, returns false to report the press as not handled. Otherwise it
        /// hands the press to RootActivity, publishes a side-menu toggle message with true, and
        /// reports it handled.
        /// </summary>
        public override bool OnBackPressed()
        {
            if (null == Activity)
            {
                return false;
            }

            // The host is cast directly, so a host that is not a RootActivity throws
            // InvalidCastException here.
            var rootActivity = (RootActivity)Activity;
            rootActivity.FirstLevelNavigationBackPressed();

            EltariaMvxMessenger.Instance.Publish(new ToggleSideNavigationMenu(this, true));
            return true;
        }
        #endregion


        #region FragmentBase


        protected override void SetSupportActionLeftButton()
        {
            var rootActivity = (RootActivity)Activity;
            rootActivity.SetBackArrow();
        }

        /// <summary>
        /// Rugby championship and rugby tournament competitions get the rugby menu title, and every
        /// other competition type gets the generic one. In both cases the first letter is
        /// upper-cased.
        /// </summary>
        protected override void SetSupportActionBarTitle()
        {
            if (EltariaApp.Instance.CurrentCompanyParameters.CompetitionType == CompetitionTypeSdo.RugbyChampionship
                || EltariaApp.Instance.CurrentCompanyParameters.CompetitionType == CompetitionTypeSdo.RugbyTournament)
            {
                ((RootActivity)Activity).SetSupportActionBarTitle(MenuStrings.MenuEntryRugbyCompetition.ToFirstLetterUpperCase());
            }
            else
            {
                ((RootActivity)Activity).SetSupportActionBarTitle(MenuStrings.MenuEntryCompetition.ToFirstLetterUpperCase());
            }
        }

        #endregion

        /// <summary>
        /// Builds the pager from the visible tabs, registers this fragment as page and tab
        /// listener, applies theme colours and selects the starting page. Positions count only
        /// visible tabs, so the fan chat sits at index 2 only when HasChat is true. That is why
        /// starting on the fanzone requires HasChat.
        /// </summary>
        private void SetupTabs(View view)
        {
            var tabs = CreateTabs();

            _viewPager = view.FindViewById<ViewPager>(Resource.Id.competition_view_pager);

            // Hidden entries are filtered out here, so the chat page is present in the adapter
            // only when HasChat is true.
            var adapter = new MvxViewPagerFragmentAdapter(Context, ChildFragmentManager, tabs.Where(f => f.ShowBeVisible).ToList());
            _viewPager.Adapter = adapter;
            _viewPager.AddOnPageChangeListener(this);
            // With at most three pages, a limit of 3 keeps every page's fragment retained while
            // another page is shown.
            _viewPager.OffscreenPageLimit = 3;

            _tabLayout = view.FindViewById<TabLayout>(Resource.Id.competition_tab_layout);
            _tabLayout.SetupWithViewPager(_viewPager);
            // Removing before adding keeps a single registration if SetupTabs runs again on the
            // same layout.
            _tabLayout.RemoveOnTabSelectedListener(this);
            _tabLayout.AddOnTabSelectedListener(this);

            _tabLayout.SetSelectedTabIndicatorColor(global::Eltaria.Mobile.Theme.ThemeService.Instance.ButtonsColor.ToAndroidColor());
            // Normal and selected text share one colour, so selection is shown only by the
            // indicator and the icon tint.
            _tabLayout.SetTabTextColors(global::Eltaria.Mobile.Theme.ThemeService.Instance.ViewsForegroundColor.ToAndroidColor(),
                global::Eltaria.Mobile.Theme.ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());
            _tabLayout.SetBackgroundColor(global::Eltaria.Mobile.Theme.ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());

            // Starts on the fan chat at index 2 when navigation asks for it and a chat exists;
            // otherwise starts on the first tab.
            if (ViewModel.Nav.ShowFanzoneOnInit && ViewModel.HasChat)
            {
                _tabLayout.SmoothScrollingEnabled = true;
                _tabLayout.SetScrollPosition(2, 0, true);
                _viewPager.CurrentItem = 2;
                OnPageSelected(2);
            }
            else
            {
                _tabLayout.SmoothScrollingEnabled = true;
                _tabLayout.SetScrollPosition(0, 0, true);
                _viewPager.CurrentItem = 0;
                OnPageSelected(0);
            }
        }

        /// <summary>
        /// Returns the three tab descriptions in a fixed order: predictions, leaderboard, fan chat.
        /// Each LoadViewModel is a deferred lambda that loads the child view model with a
        /// navigation object built from this fragment's ViewModel, so nothing is loaded here.
        /// </summary>
        private List<MvxViewPagerFragmentAdapter.FragmentInfo> CreateTabs()
        {
            var result = new List<MvxViewPagerFragmentAdapter.FragmentInfo>();

            result.Add(new MvxViewPagerFragmentAdapter.FragmentInfo
            {
                FragmentType = typeof(CompetitionPronosticsFragment),
                Title = CompetitionStrings.TxtPredictionsTab,
                LoadViewModel = () =>
                    AndroidService.Instance.ViewModelLoader.LoadViewModel(
                        new MvxViewModelRequest(typeof(CompetitionPronosticsViewModel)),
                        new CompetitionPronosticsViewModel.Navigation(ViewModel),
                        null),
            });
            result.Add(new MvxViewPagerFragmentAdapter.FragmentInfo
            {
                FragmentType = typeof(CompetitionGeneralInfosFragment),
                Title = CompetitionStrings.TxtLeaderboardTab,
                LoadViewModel = () =>
                    AndroidService.Instance.ViewModelLoader.LoadViewModel(
                        new MvxViewModelRequest(typeof(CompetitionGeneralInfosViewModel)),
                        new CompetitionGeneralInfosViewModel.Navigation(ViewModel),
                        null),
            });
            // The chat entry opens the competition's group room using CompetitionName and
            // ChannelId, passes CompetitionLeaderboardViewModel as a type argument, and is marked
            // visible only when HasChat is true.
            result.Add(new MvxViewPagerFragmentAdapter.FragmentInfo
            {
                FragmentType = typeof(Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Chat.ChatMessagesFragment),
                Title = CompetitionStrings.TxtFanzoneLabel,
                LoadViewModel = () =>
                    AndroidService.Instance.ViewModelLoader.LoadViewModel(
                        new MvxViewModelRequest(typeof(ChatMessagesViewModel)),
                        new ChatMessagesViewModel.Navigation(RoomConversationTypeSdo.Group,
                            ViewModel.CompetitionName, PushGroupKeySdo.CompetitionRoom,
                            ViewModel.ChannelId, String.Empty, false,
                            typeof(CompetitionLeaderboardViewModel)),
                        null),
                ShowBeVisible = ViewModel.HasChat
            });

            return result;
        }

        /// <summary>
        /// Forwards the menu item to the first page whose IViewPagerFragment reports IsSelected and
        /// returns that page's result. If no page is selected, the base handler runs.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // The pager is null before the tabs are set up or after ClearTabs, so a menu item
            // arriving then goes to the base handling.
            var pagerAdapter = _viewPager?.Adapter as MvxViewPagerFragmentAdapter;
            if (null != pagerAdapter)
            {
                foreach (var index in Enumerable.Range(0, pagerAdapter.Count))
                {
                    var fragment = pagerAdapter.GetItem(index);
                    if (fragment is IViewPagerFragment viewPagerFragment && viewPagerFragment.IsSelected)
                    {
                        return fragment.OnOptionsItemSelected(item);
                    }
                }
            }

            return base.OnOptionsItemSelected(item);
        }
    }
}
