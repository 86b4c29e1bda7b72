/*
 * Shows a user's profile screen in the root content frame: it styles the header, puts chat and
 * kudos buttons in the action bar, and fills a ViewPager with tab fragments built from the view
 * model's UserDetail. The tabs are built in OnCreateView if UserDetail is already loaded.
 * Otherwise they are built when the view model later raises PropertyChanged for UserDetail. The
 * action bar is rebuilt in OnStart and again whenever either display flag changes. The fragment
 * also listens to its own TabLayout, so the selected tab's icon takes the selected theme colour
 * and the other icons the unselected one. The handler is attached in OnViewModelSet and detached
 * in OnDestroy.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.ViewModels.UserDetail;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Renlaro.Eltaria.Mobile.Droid.Views.Adapters;
using Google.Android.Material.AppBar;
using Google.Android.Material.Tabs;
using MvvmCross.IoC;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.ViewModels;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels.Root;
using Eltaria.Mobile.Core.ViewModels.User;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments
{
    [MvxFragmentPresentation(typeof(RootViewModel), Resource.Id.content_frame, true, Resource.Animation.slide_in_right, Resource.Animation.abc_fade_out, Resource.Animation.abc_fade_in, Resource.Animation.slide_out_right)]
    [Register("renlaro.eltaria.mobile.droid.views.fragments.UserDetailFragment")]
    public class UserDetailFragment : OldFragmentBase<UserDetailViewModel>, TabLayout.IOnTabSelectedListener
    {
        /// <summary>
        /// Root view returned by the base OnCreateView, kept so the property-changed handler can
        /// build the tabs later; SetupTabs reads it, so it must be set before UserDetail arrives
        /// through that path.
        /// </summary>
        private View _view;

        protected override int FragmentId => Resource.Layout.fragment_user_detail;

        /// <summary>
        /// Without an attached Activity the home entry is used; otherwise the RootActivity cast
        /// decides: admin display highlights the administrator tab, anything else highlights home.
        /// </summary>
        protected override int SelectedMenuEntryId => Activity == null ? "MenuEntryHome".GetMenuEntryViewId() : ((RootActivity) Activity).IsAdminDisplay ? Resource.Id.menuAdministratorTab : "MenuEntryHome".GetMenuEntryViewId();
        
        /// <summary>
        /// Reselecting keeps the selected tint, so a tab tapped twice does not lose its highlight.
        /// </summary>
        public void OnTabReselected(TabLayout.Tab tab)
        {
            tab.Icon?.SetTint(ThemeService.Instance.BottomMenuSelected.ToAndroidColor());
        }

        public void OnTabSelected(TabLayout.Tab tab)
        {
            tab.Icon?.SetTint(ThemeService.Instance.BottomMenuSelected.ToAndroidColor());
        }

        public void OnTabUnselected(TabLayout.Tab tab)
        {
            tab.Icon?.SetTint(ThemeService.Instance.BottomMenuUnselected.ToAndroidColor());
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The base class inflates the layout named by FragmentId.
            _view = base.OnCreateView(inflater, container, savedInstanceState);

            AppLogger.Instance.TrackView(this);

            // UserDetail may still be loading here; in that case the tabs are built later by
            // ViewModelPropertyChangedImpl.
            if (ViewModel.UserDetail != null)
            {
                SetupTabs(_view);
            }

            return _view;
        }

        public override void OnStart()
        {
            base.OnStart();

            // The chat and kudos buttons depend on the two ShouldDisplay flags, and the
            // property-changed handler rebuilds the same builder when they change.
            if (ViewModel != null)
            {
                var actionBar = new EltariaActionBarBuilder().ShowChatButton(ViewModel.ShouldDisplaySendChatMessage).ShowKudoButton(ViewModel.ShouldDisplaySendKudos).Build();
                ((RootActivity) Activity).FormatEltariaMenu(actionBar);
            }
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // A null view leaves InitLayout unrun, since it looks up every control through View.
            if (view == null)
            {
                return;
            }

            InitLayout();
        }
        
        private void InitLayout()
        {
            // Applies theme colour and text formats to the profile header; these lookups assume
            // the fragment_user_detail layout has every one of these ids.
            View.FindViewById<AppBarLayout>(Resource.Id.userProfileHeaderAppBar).SetBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());
            View.FindViewById<TextView>(Resource.Id.userProfileFullNameTextView).FormatViewText(TypefaceStyle.Bold, 19);
            View.FindViewById<TextView>(Resource.Id.userProfileFunctionAndCompanyTextView).FormatViewText(TypefaceStyle.Normal, 15);
            View.FindViewById<TextView>(Resource.Id.userScoreTextView).FormatViewText(TypefaceStyle.Bold, 19);
            View.FindViewById<TextView>(Resource.Id.userRankTextView).FormatViewTitle(17);
            View.FindViewById<TextView>(Resource.Id.userKudosNumberTextView).FormatViewText(TypefaceStyle.Italic, 15);
        }
        
        protected override void SetSupportActionBarTitle()
        {
            ((RootActivity) Activity).SetSupportActionBarTitle(string.Empty);
        }

        public override void OnViewModelSet()
        {
            // Subscribing before the base call means no property change raised during base setup
            // is missed.
            ViewModel.PropertyChanged += ViewModelPropertyChangedImpl;
            base.OnViewModelSet();
        }

        public override void OnDestroy()
        {
            // Detaching here stops a destroyed fragment from reacting to a view model that may
            // outlive it.
            ViewModel.PropertyChanged -= ViewModelPropertyChangedImpl;
            base.OnDestroy();
        }

        private void ViewModelPropertyChangedImpl(object sender, System.ComponentModel.PropertyChangedEventArgs propertyChangedEventArgs)
        {
            // A UserDetail change to null is ignored; it does not fall through to the else branch,
            // because that branch checks for other property names.
            if (propertyChangedEventArgs.PropertyName == nameof(UserDetailViewModel.UserDetail) && ViewModel.UserDetail != null)
            {
                SetupTabs(_view);
            }
            else if (propertyChangedEventArgs.PropertyName == nameof(UserDetailViewModel.ShouldDisplaySendChatMessage) || propertyChangedEventArgs.PropertyName == nameof(UserDetailViewModel.ShouldDisplaySendKudos))
            {
                var actionBar = new EltariaActionBarBuilder().ShowChatButton(ViewModel.ShouldDisplaySendChatMessage).ShowKudoButton(ViewModel.ShouldDisplaySendKudos).Build();
                ((RootActivity) Activity).FormatEltariaMenu(actionBar);
            }
        }

        /// <summary>
        /// Builds the pager adapter from the visible tab descriptions, links the TabLayout to it,
        /// and applies colours and icons.
        /// </summary>
        private void SetupTabs(View view)
        {
            if (ViewModel.UserDetail == null)
            {
                return;
            }
            
            var tabs = CreateTabs();

            var viewPager = view.FindViewById<AndroidX.ViewPager.Widget.ViewPager>(Resource.Id.userPagerViewPager);

            // Only entries with ShowBeVisible pass the filter; for example, if ShowBadges is false
            // and the other flags are true, the adapter gets four fragments.
            var fragmentAdapter = new MvxViewPagerFragmentAdapter(Context, ChildFragmentManager, tabs.Where(f => f.ShowBeVisible).ToList());
            viewPager.Adapter = fragmentAdapter;

            var tabLayout = view.FindViewById<TabLayout>(Resource.Id.userPagerTabLayout);
            // SetupWithViewPager creates one tab per adapter page, and SetupTabIcons depends on
            // that when it indexes tabs by position.
            tabLayout.SetupWithViewPager(viewPager);
            tabLayout.SetBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());
            tabLayout.SetSelectedTabIndicatorColor(ThemeService.Instance.BottomMenuSelected.ToAndroidColor());
            SetupTabIcons(fragmentAdapter, tabLayout);
            // Registering this fragment as listener lets the OnTab methods update icon tints as
            // the user moves between tabs.
            tabLayout.AddOnTabSelectedListener(this);
        }

        private void SetupTabIcons(MvxViewPagerFragmentAdapter adapter, TabLayout tabLayout)
        {
            // With no fragments there are no tabs to decorate.
            if (adapter.DoesNotHaveFragments())
            {
                return;
            }
            
            // A single visible page needs no tab strip, so it is hidden. For example, if every
            // Show flag is false, only the general tab is left and the strip disappears.
            if (adapter.HasFragments() && adapter.HasOnlyOneVisibleFragment())
            {
                tabLayout.Visibility = ViewStates.Gone;
                return;
            }
            
            // Adapter positions match tab positions, because the tabs were created from this
            // adapter.
            for (int i = 0; i < adapter.Count; i++)
            {
                var fragmentInfo = adapter.Fragments.ElementAt(i);

                if (!fragmentInfo.ShowBeVisible)
                {
                    continue;
                }
                
                var tab = tabLayout.GetTabAt(i);
                tab.SetIcon(fragmentInfo.ImageResourceId);
                // Only position 0 starts with the selected tint; every later tint change comes
                // from the listener callbacks.
                tab.Icon.SetTint(i == 0 ? ThemeService.Instance.BottomMenuSelected.ToAndroidColor() : ThemeService.Instance.BottomMenuUnselected.ToAndroidColor());
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Chat and kudos items run their view-model commands. Every item, including unknown
            // ones, returns true, which tells Android the selection was handled.
            if (item.ItemId == Resource.Id.menuChat)
            {
                ViewModel.SendChatMessageCommand.Execute(false);
            }
            else if (item.ItemId == Resource.Id.menuKudos)
            {
                ViewModel.SendKudosCommand.Execute();
            }

            return true;
        }

        /// <summary>
        /// Describes all five possible tabs. The general tab is always visible, and each of the
        /// others is gated by its own Show flag on the view model.
        /// </summary>
        private List<MvxViewPagerFragmentAdapter.FragmentInfo> CreateTabs()
        {
            return new List<MvxViewPagerFragmentAdapter.FragmentInfo>
                   {
                       new MvxViewPagerFragmentAdapter.FragmentInfo
                       {
                           // LoadViewModel is a deferred lambda, so it reads ViewModel.UserDetail
                           // when the adapter calls it, not when the list is built. The lambdas
                           // for the general, badges, comments and published-items tabs read
                           // UserDetail with no null check. The kudos lambda uses null-conditional
                           // access, so a missing UserDetail, kudos section or items list passes
                           // null to its Navigation.
                           FragmentType = typeof(UserDetailGeneralFragment),
                           ImageResourceId = Resource.Drawable.ic_navigation_user_filled_24dp,
                           LoadViewModel = () => AndroidService.Instance.ViewModelLoader.LoadViewModel(new MvxViewModelRequest(typeof(UserDetailGeneralViewModel), null, null), new UserDetailGeneralViewModel.Navigation(ViewModel, ViewModel.UserDetail.SectionBio, ViewModel.UserDetail.SectionListSocialAccounts), null, null),
                           ShowBeVisible = true
                       },
                       new MvxViewPagerFragmentAdapter.FragmentInfo
                       {
                           FragmentType = typeof(UserDetailBadgesFragment),
                           ImageResourceId = Resource.Drawable.ic_navigation_badge_24dp,
                           LoadViewModel = () => AndroidService.Instance.ViewModelLoader.LoadViewModel(new MvxViewModelRequest(typeof(UserDetailBadgesViewModel), null, null), new UserDetailBadgesViewModel.Navigation(ViewModel, ViewModel.UserDetail.SectionListBadge), null, null),
                           ShowBeVisible = ViewModel.ShowBadges
                       },
                       new MvxViewPagerFragmentAdapter.FragmentInfo
                       {
                           FragmentType = typeof(UserDetailCommentsFragment),
                           ImageResourceId = Resource.Drawable.ic_navigation_comment_24dp,
                           LoadViewModel = () => AndroidService.Instance.ViewModelLoader.LoadViewModel(new MvxViewModelRequest(typeof(UserDetailCommentsViewModel), null, null), new UserDetailCommentsViewModel.Navigation(ViewModel, ViewModel.UserDetail.SectionListLastPostComments), null, null),
                           ShowBeVisible = ViewModel.ShowComments
                       },
                       new MvxViewPagerFragmentAdapter.FragmentInfo
                       {
                           FragmentType = typeof(UserDetailUscsFragment),
                           ImageResourceId = Resource.Drawable.ic_navigation_ugc_24dp,
                           LoadViewModel = () => AndroidService.Instance.ViewModelLoader.LoadViewModel(new MvxViewModelRequest(typeof(UserDetailUscsViewModel), null, null), new UserDetailUscsViewModel.Navigation(ViewModel, ViewModel.UserDetail.SectionListLastPublishedUgcs), null, null),
                           ShowBeVisible = ViewModel.ShowUgc
                       },
                       new MvxViewPagerFragmentAdapter.FragmentInfo
                       {
                           FragmentType = typeof(UserDetailKudosFragment),
                           ImageResourceId = Resource.Drawable.ic_navigation_badge_24dp,
                           LoadViewModel = () => AndroidService.Instance.ViewModelLoader.LoadViewModel(new MvxViewModelRequest(typeof(UserDetailKudosViewModel), null, null), new UserDetailKudosViewModel.Navigation(ViewModel, ViewModel.UserDetail?.SectionKudos?.Items?.ToViewModels().ToList()), null, null),
                           ShowBeVisible = ViewModel.ShowKudos
                       }
                   };
        }
    }
}
