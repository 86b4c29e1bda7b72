/*
 * Shows the app's policies as swipeable tabs in the root content area, with one
 * AboutPolicyFragment page per policy. SetupTabs builds the tabs once the view exists and the view
 * model has at least one policy. It is called either from OnViewCreated or later, when the view
 * model raises a change for Policies. CreateTabs turns each policy into a page whose
 * PolicyViewModel is loaded lazily, and a themed TabLayout is linked to the ViewPager. Back
 * presses go to the root activity as first-level navigation, and OnDestroy detaches the view model
 * and pager listeners.
 */
using System.Collections.Generic;
using System.Linq;
using Android.OS;
using Android.Views;
using AndroidX.ViewPager.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Services;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Renlaro.Eltaria.Mobile.Droid.Views.Adapters;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Base;
using Google.Android.Material.Tabs;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.ViewModels;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Messenging.Menus;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels.Access;
using Eltaria.Mobile.Core.ViewModels.About;
using Eltaria.Mobile.Core.ViewModels.Root;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.About
{
    [MvxFragmentPresentation(typeof(RootViewModel), Resource.Id.rootContentGroup, AddToBackStack = true,
        EnterAnimation = Resource.Animation.abc_popup_enter,
        ExitAnimation = Resource.Animation.abc_popup_exit,
        PopEnterAnimation = Resource.Animation.abc_fade_out,
        PopExitAnimation = Resource.Animation.abc_fade_in, PopBackStackImmediateFlag = MvxPopBackStack.Inclusive)]
    public class AboutFragment : OldFragmentBase<AboutViewModel>, ViewPager.IOnPageChangeListener
    {
        /// <summary>
        /// Root view kept from OnViewCreated so that SetupTabs can still find the pager and tab
        /// layout when a later property change triggers it.
        /// </summary>
        private View _view;
        /// <summary>
        /// Kept so that OnDestroy can remove this fragment as a page change listener.
        /// </summary>
        private ViewPager _viewPager;

        protected override int FragmentId => Resource.Layout.fragment_about;
        protected override int SelectedMenuEntryId => Resource.Id.menuEntryAbout;
        protected override bool ShouldLockDrawerMenu => true;

        public override void OnViewModelSet()
        {
            // Subscribing here lets the tabs be built when policies arrive after the view exists;
            // OnDestroy removes this handler.
            ViewModel.PropertyChanged += ViewModel_PropertyChanged;
        }

        private void ViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Safe() keeps a null Policies collection from throwing; an empty collection leaves
            // the screen without tabs.
            if (e.PropertyName == "Policies" && ViewModel.Policies.Safe().Any())
            {
                SetupTabs();
            }
        }
        
        public override void OnDestroy()
        {
            if (ViewModel != null)
            {
                ViewModel.PropertyChanged -= ViewModel_PropertyChanged;
            }

            if (_viewPager != null)
            {
                _viewPager.RemoveOnPageChangeListener(this);
            }
            
            base.OnDestroy();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var originalView = base.OnCreateView(inflater, container, savedInstanceState);
            AppLogger.Instance.TrackView(this);
            return originalView;
        }
        
        /// <summary>
        /// Returns true to report the back press as handled; while detached from an activity it
        /// returns false without acting.
        /// </summary>
        public override bool OnBackPressed()
        {
            if (Activity == null)
                return false;
            
            ((RootActivity) Activity).FirstLevelNavigationBackPressed();
            EltariaMvxMessenger.Instance.Publish(new ToggleSideNavigationMenu(this, true));
            return true;
        }

        protected override void SetSupportActionLeftButton()
        {
            ((RootActivity)Activity).SetBackArrow();
        }
        
        protected override void SetSupportActionBarTitle()
        {
            ((RootActivity)Activity).SetSupportActionBarTitle($"Team Hub - V {EltariaApp.Instance.CurrentVersion.Version}");
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            if (view == null)
                return;

            _view = view;

            if (ViewModel != null && ViewModel.Policies.Safe().Any())
            {
                SetupTabs();
            }
        }

        private void SetupTabs()
        {
            var tabs = CreateTabs();
            _viewPager = _view.FindViewById<ViewPager>(Resource.Id.viewPager);
            _viewPager.AddOnPageChangeListener(this);

            // Every tab from CreateTabs has ShowBeVisible set to true, so this filter keeps them
            // all.
            var pagerAdapter = new MvxViewPagerFragmentAdapter(Context, ChildFragmentManager,
                tabs.Where(f => f.ShowBeVisible).ToList());
            _viewPager.Adapter = pagerAdapter;

            // ViewPager keeps up to three pages on each side of the current one alive instead of
            // recreating them while swiping.
            _viewPager.OffscreenPageLimit = 3;

            var tabLayout = _view.FindViewById<TabLayout>(Resource.Id.tabLayout);
            tabLayout.SetBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());
            tabLayout.SetSelectedTabIndicatorColor(ThemeService.Instance.ButtonsColor.ToAndroidColor());
            // Normal and selected text share one color, so only the indicator color marks the
            // selected tab.
            tabLayout.SetTabTextColors(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor(),
                ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());
            tabLayout.SetupWithViewPager(_viewPager);
            // When ShouldDisplayMenu is false the tab strip is hidden, but the pager still holds
            // and shows the policy pages.
            tabLayout.Visibility = ViewModel.ShouldDisplayMenu ? ViewStates.Visible : ViewStates.Gone;
        }

        private List<MvxViewPagerFragmentAdapter.FragmentInfo> CreateTabs()
        {
            var tabs = new List<MvxViewPagerFragmentAdapter.FragmentInfo>();
            if (!ViewModel.Policies.Safe().Any())
            {
                return tabs;
            }
            
            // foreach gives each iteration its own policy variable, so each LoadViewModel lambda
            // captures its own policy. Example: with two policies, the second tab's lambda loads a
            // PolicyViewModel for the second policy only.
            foreach (var policy in ViewModel.Policies.Safe())
            {
                tabs.Add(new MvxViewPagerFragmentAdapter.FragmentInfo()
                {
                    FragmentType = typeof(AboutPolicyFragment),
                    Title = policy.Policy.FooterText,
                    LoadViewModel = () => AndroidService.Instance.ViewModelLoader.LoadViewModel(
                        new MvxViewModelRequest(typeof(PolicyViewModel), null, null), new PolicyViewModel.Navigation(policy.Policy), null, null),
                    ShowBeVisible = true
                });
            }

            return tabs;
        }

        /// <summary>
        /// These empty methods exist only to satisfy ViewPager.IOnPageChangeListener.
        /// </summary>
        public void OnPageScrollStateChanged(int state)
        {
        }

        public void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels)
        {}

        public void OnPageSelected(int position)
        {}
    }
}
