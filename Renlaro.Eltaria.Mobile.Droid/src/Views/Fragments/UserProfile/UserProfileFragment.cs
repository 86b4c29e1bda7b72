/*
 * Hosts the user profile screen as a tabbed ViewPager with an account tab, a social networks tab
 * and, when the company parameters enable GDPR user requests, a data tab. The start tab depends on
 * view-model flags, and each tab change is passed to the tab fragments through IViewPagerFragment
 * OnSelected and OnDeselected. From OnStart to OnStop the fragment listens for MvxMsgSnConnection
 * messages and stores the provider type name on the view model. Back press goes to first-level
 * navigation and asks for the side menu to be shown.
 */
using Android.OS;
using Android.Views;
using AndroidX.ViewPager.Widget;
using Google.Android.Material.Tabs;
using MvvmCross.Plugin.Messenger;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.ViewModels;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.ViewModels.UserProfile;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Renlaro.Eltaria.Mobile.Droid.Views.Adapters;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Base;
using System.Collections.Generic;
using System.Linq;
using global::Eltaria.Mobile.Common;
using global::Eltaria.Mobile.Common.Extensions;
using global::Eltaria.Mobile.Common.Services;
using global::Eltaria.Mobile.Core.Messenging;
using global::Eltaria.Mobile.Core.Messenging.Menus;
using global::Eltaria.Mobile.Core.Services.Theme;
using global::Eltaria.Mobile.Core.ViewModels.Root;
using global::Eltaria.Mobile.Core.ViewModels.User;
using global::Eltaria.Mobile.EmbeddedResources;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.UserProfile
{
    [MvxFragmentPresentation
        (
            typeof(RootViewModel),
            Resource.Id.content_frame,
            true,
            2130772005,
            2130771969,
            2130771968,
            2130772013
        )]
    public class UserProfileFragment : OldFragmentBase<UserProfileViewModel>,
                                       ViewPager.IOnPageChangeListener
    {
        /// <summary>
        /// Holds the MvxMsgSnConnection subscription. It is set in OnStart, released and cleared in
        /// OnStop, and unsubscribed again in OnDestroy.
        /// </summary>
        MvxSubscriptionToken _removeSocialNetworkToken;
        protected override int FragmentId => Resource.Layout.FragmentUserProfile;
        protected override int SelectedMenuEntryId => Resource.Id.MenuEntryMyAccount;
        View _view;

        protected override bool ShouldLockDrawerMenu => true;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            _view = base.OnCreateView(inflater, container, savedInstanceState);

            AppLogger.Instance.TrackView(this);
            return _view;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            SetupTabs(view);
            // Index 2 exists only when the GDPR flag adds the third tab in CreateTabs, so the same
            // flag is checked here.
            if (ViewModel.ShouldShowMyDataOnStart && EltariaApp.Instance.CurrentCompanyParameters.IsGdprUserRequestEnabled)
            {
                _viewPager.SetCurrentItem(2, true);
                // OnPageSelected is called directly so the chosen tab runs OnSelected, and the
                // other tabs run OnDeselected, without waiting for the pager listener.
                OnPageSelected(2);
            }
            else if (ViewModel.MustShowNetworkAtLaunch)
            {
                _viewPager.SetCurrentItem(1, true);
                OnPageSelected(1);
            }
            else
            {
                // The pager already starts on item 0, so only the selection callbacks are run.
                OnPageSelected(0);
            }
        }

        AndroidX.ViewPager.Widget.ViewPager _viewPager;
        private void SetupTabs(View view)
        {
            // The list can hold entries with ShowBeVisible false; these are filtered out before
            // they reach the adapter.
            List<MvxViewPagerFragmentAdapter.FragmentInfo> tabInfo = CreateTabs();

            _viewPager = view.FindViewById<AndroidX.ViewPager.Widget.ViewPager>(Resource.Id.ViewPagerView);
            _viewPager.AddOnPageChangeListener(this);

            // ChildFragmentManager is used because the tab fragments are nested inside this
            // fragment.
            MvxViewPagerFragmentAdapter adapter = new MvxViewPagerFragmentAdapter(Context, ChildFragmentManager, tabInfo.Where(f => f.ShowBeVisible).ToList());
            _viewPager.Adapter = adapter;
            // With at most three tabs, a limit of 3 keeps every tab alive while switching, so
            // their views and view models are not rebuilt.
            _viewPager.OffscreenPageLimit = 3;
            
            TabLayout tabLayout = view.FindViewById<TabLayout>(Resource.Id.tabLayout);
            tabLayout.SetBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());
            tabLayout.SetSelectedTabIndicatorColor((int)ThemeService.Instance.ButtonsColor.ToAndroidColor());
            // Normal and selected text use the same color, so only the indicator shows which tab
            // is selected.
            tabLayout.SetTabTextColors((int)ThemeService.Instance.ViewsForegroundColor.ToAndroidColor(), (int)ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());
            // The tab titles come from the adapter set on the pager above.
            tabLayout.SetupWithViewPager(_viewPager);
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
            // _viewPager is null when OnViewCreated never ran SetupTabs.
            if (_viewPager != null)
            {
                _viewPager.RemoveOnPageChangeListener(this);
            }
        }

        /// <summary>
        /// List order sets the tab index: 0 is the account tab, 1 the networks tab and 2 the data
        /// tab. Each view model is loaded lazily through LoadViewModel. The account and networks
        /// tabs get this ViewModel in their Navigation; the data tab gets an empty Navigation.
        /// </summary>
        List<MvxViewPagerFragmentAdapter.FragmentInfo> CreateTabs()
        {
            var tabInfo = new List<MvxViewPagerFragmentAdapter.FragmentInfo>
            {
                new MvxViewPagerFragmentAdapter.FragmentInfo
                {
                    FragmentType = typeof(UserProfileMyAccountFragment),
                    Title = ViewModel.TxtMyAccountTitle,
                    LoadViewModel = () => AndroidService.Instance.ViewModelLoader.LoadViewModel(
                        new MvxViewModelRequest(typeof(UserProfileMyAccountViewModel)), new UserProfileMyAccountViewModel.Navigation(ViewModel), null, null),
                    ShowBeVisible = true
                },
                new MvxViewPagerFragmentAdapter.FragmentInfo
                {
                    FragmentType = typeof(UserProfileSocialNetworksFragment),
                    Title = ViewModel.TxtMyNetworksTitle,
                    LoadViewModel = () => AndroidService.Instance.ViewModelLoader.LoadViewModel(
                        new MvxViewModelRequest(typeof(UserProfileSocialNetworksViewModel)), new UserProfileSocialNetworksViewModel.Navigation(ViewModel), null, null),
                    ShowBeVisible = true
                }
            };

            if (EltariaApp.Instance.CurrentCompanyParameters.IsGdprUserRequestEnabled)
            {
                tabInfo.Add(new MvxViewPagerFragmentAdapter.FragmentInfo
                {
                    FragmentType = typeof(UserProfileMyDataFragment),
                    Title = ViewModel.TxtMyDataTitle,
                    LoadViewModel = () => AndroidService.Instance.ViewModelLoader.LoadViewModel(
                        new MvxViewModelRequest(typeof(UserProfileMyDataViewModel)), new UserProfileMyDataViewModel.Navigation(), null, null),
                    ShowBeVisible = true,
                });
            }

            return tabInfo;

        }

        public override bool OnBackPressed()
        {
            // Returning false when detached leaves the back press unhandled.
            if (Activity == null) return false;
            ((RootActivity)Activity).FirstLevelNavigationBackPressed();
            // Publishes a request for the side navigation menu to become visible again.
            EltariaMvxMessenger.Instance.Publish(new ToggleSideNavigationMenu(sender: this, menuShouldBeVisible: true));
            return true;
        }

        protected override void SetSupportActionLeftButton()
        {
            ((RootActivity)Activity).SetBackArrow();
        }

        protected override void SetSupportActionBarTitle()
        {
            ((RootActivity)Activity).SetSupportActionBarTitle(MenuStrings.MenuEntryMyAccount.ToFirstLetterUpperCase());
        }

        /// <summary>
        /// When this flag is false, OnStart skips subscribing once and resets the flag to true, and
        /// OnStop keeps the token. Otherwise each start/stop pair subscribes and unsubscribes.
        /// </summary>
        bool _unsubscribeToMessenger = true;
        public override void OnStart()
        {
            base.OnStart();

            // The subscription runs its handler on the main thread, and the token is written back
            // through ref.
            if (_unsubscribeToMessenger)
                EltariaMvxMessenger.Instance.SubscribeOnMainThread<MvxMsgSnConnection>(ref _removeSocialNetworkToken, OnMsgSnConnection);
            else
                _unsubscribeToMessenger = true;
        }

        void OnMsgSnConnection(MvxMsgSnConnection message)
        {
            // Only records which provider to remove; the view model acts on SocialNetworkToRemove.
            ViewModel.SocialNetworkToRemove = message.AccessProviderTypeName;
        }

        public override void OnStop()
        {
            //remove tokens here

            base.OnStop();

            if (_unsubscribeToMessenger)
            {
                EltariaMvxMessenger.Instance.Unsubscribe<MvxMsgSnConnection>(ref _removeSocialNetworkToken);
                // Cleared so the next OnStart creates a new subscription.
                _removeSocialNetworkToken = null;
            }
        }
        public override void OnDestroy()
        {
            // This also covers a token that OnStop kept because the flag was false.
            EltariaMvxMessenger.Instance.Unsubscribe<MvxMsgSnConnection>(ref _removeSocialNetworkToken);

            base.OnDestroy();
        }

        public void OnPageScrollStateChanged(int state) { }
        public void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels) { }

        public void OnPageSelected(int position)
        {
            // Positions outside 0 to Count-1 are ignored; with two tabs, the value 2 does nothing.
            if (_viewPager.Adapter is MvxViewPagerFragmentAdapter adapter && position >= 0 && position < adapter.Count)
            {
                if (adapter.GetItem(position) is IViewPagerFragment selectedFragment)
                {
                    selectedFragment.OnSelected();
                }

                // Every index except the selected one is deselected. For example, position 1 with
                // three tabs deselects 0 and 2.
                IEnumerable<int> tabIndexes = Enumerable.Range(0, adapter.Count);
                var indexPositions = new[] { position };
                foreach (var indexNotFragment in tabIndexes.Except(indexPositions))
                {
                    if (adapter.GetItem(indexNotFragment) is IViewPagerFragment fragmentDeselected)
                    {
                        fragmentDeselected.OnDeselected();
                    }
                }
            }
        }
    }
}
