/*
 * Shows one challenge as a tabbed pager inside the root view's container, choosing its pages from
 * the state of the loaded challenge. OnCreateView takes its view from the base and, if
 * ChallengeDetail is already set, applies the title, the tabs and the participate-button colours.
 * If the detail arrives later, the PropertyChanged handler subscribed in OnViewModelSet reruns
 * only the title and tab setup. The fragment also listens to its own TabLayout, tinting the
 * selected tab's icon with the theme button colour and unselected icons white. Back presses go to
 * the view model's GoBackCommand.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using AndroidX.ViewPager.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Services;
using Renlaro.Eltaria.Mobile.Droid.ViewModels.Challenges;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Renlaro.Eltaria.Mobile.Droid.Views.Adapters;
using Google.Android.Material.Tabs;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views.Fragments;
using MvvmCross.ViewModels;
using Eltaria.DataObject.Challenges;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels.Challenges;
using Eltaria.Mobile.Core.ViewModels.Root;
using Eltaria.Mobile.EmbeddedResources;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Challenges
{
    [MvxFragmentPresentation(
        typeof(RootViewModel), 
        Resource.Id.containerView, 
        true,
        2130772005,
        Resource.Animation.abc_fade_out,
        Resource.Animation.abc_fade_in,
        2130772013)]
    [Register("renlaro.eltaria.mobile.droid.views.fragments.challenges.ChallengeDetailFragment")]
    public class ChallengeDetailFragment : OldFragmentBase<ChallengeDetailViewModel>, TabLayout.IOnTabSelectedListener
    {
        /// <summary>
        /// Root view from OnCreateView, kept so the property-change handler can rebuild the tabs
        /// later; it stays null until OnCreateView has run.
        /// </summary>
        private View _view;
        protected override int FragmentId => Resource.Layout.fragment_challenge_detail;
        protected override int SelectedMenuEntryId => Resource.Id.nav_challenges;

        /// <summary>
        /// Reselecting keeps the same themed tint as a fresh selection; the null-conditional skips
        /// tabs that have no icon.
        /// </summary>
        public void OnTabReselected(TabLayout.Tab tab)
        {
            tab.Icon?.SetTint(ThemeService.Instance.ButtonsColor.ToAndroidColor());
        }

        public void OnTabSelected(TabLayout.Tab tab)
        {
            tab.Icon?.SetTint(ThemeService.Instance.ButtonsColor.ToAndroidColor());
        }

        /// <summary>
        /// Unselected icons return to the white colour resource, resolved through the fragment's
        /// Context.
        /// </summary>
        public void OnTabUnselected(TabLayout.Tab tab)
        {
            tab.Icon?.SetTint(new Android.Graphics.Color(ContextCompat.GetColor(Context, Resource.Color.white)));
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            _view = base.OnCreateView(inflater, container, savedInstanceState);
            AppLogger.Instance.TrackView(this);

            // With no detail loaded yet, the bare layout is returned; ViewModelPropertyChangedImpl
            // fills in the title and tabs once ChallengeDetail is set.
            if (ViewModel.ChallengeDetail == null)
                return _view;

            SetSupportActionBarTitle();

            SetupTabs(_view);
            SetCustomColors();
            return _view;
        }

        public override bool OnBackPressed()
        {
            // Navigation is left to the view model, and returning true reports the press as
            // handled.
            ViewModel.GoBackCommand.Execute();
            return true;
        }

        private void SetCustomColors()
        {
            // The participate button must exist in this fragment's layout, otherwise the calls
            // below have no view to work on.
            var btn = _view.FindViewById<Button>(Resource.Id.btnChallengeDetailParticipate);
            btn.SetBackgroundColor(ThemeService.Instance.ChallengeRegisterbuttonbg.ToAndroidColor());
            btn.SetTextColor(ThemeService.Instance.ChallengeRegisterbuttontext.ToAndroidColor());
        }

        /// <summary>
        /// The cast requires the hosting activity to be a RootActivity; the title is the challenges
        /// menu string with its first letter upper-cased.
        /// </summary>
        protected override void SetSupportActionBarTitle()
        {
            ((RootActivity) Activity).SetSupportActionBarTitle(MenuStrings.MenuEntryChallenges
                .ToFirstLetterUpperCase());
        }

        public override void OnViewModelSet()
        {
            // Subscribed here and removed in OnDestroy, so the handler is tied to the fragment's
            // lifetime rather than to its view.
            ViewModel.PropertyChanged += ViewModelPropertyChangedImpl;
            base.OnViewModelSet();
        }

        public override void OnDestroy()
        {
            ViewModel.PropertyChanged -= ViewModelPropertyChangedImpl;

            base.OnDestroy();
        }
        
        private void ViewModelPropertyChangedImpl(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            // Only a change of ChallengeDetail triggers work; every other property notification is
            // ignored.
            if (propertyChangedEventArgs.PropertyName == nameof(ChallengeDetailViewModel.ChallengeDetail))
            {
                // A null _view means the change came before OnCreateView, which then does the same
                // setup itself.
                if (ViewModel.ChallengeDetail == null || _view == null)
                    return;

                SetSupportActionBarTitle();
                SetupTabs(_view);
            }
        }

        /// <summary>
        /// Each call builds a new adapter from the current state and binds the tab layout to it
        /// again, which lets it run a second time when the detail changes.
        /// </summary>
        private void SetupTabs(View view)
        {
            if (ViewModel.ChallengeDetail != null)
            {
                var tabs = CreateTabs();

                var viewPager = view.FindViewById<ViewPager>(Resource.Id.vpChallengeDetailViewPager);
                viewPager.SetBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());

                MvxViewPagerFragmentAdapter mvxViewPagerFragmentAdapter = new MvxViewPagerFragmentAdapter(Context,
                    ChildFragmentManager, tabs.Where(f => f.ShowBeVisible).ToList());
                viewPager.Adapter = mvxViewPagerFragmentAdapter;

                var tabLayout = view.FindViewById<TabLayout>(Resource.Id.tlChallengeDetail);
                tabLayout.SetupWithViewPager(viewPager);
                tabLayout.AddOnTabSelectedListener(this);
                tabLayout.SetBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());
                tabLayout.SetSelectedTabIndicatorColor(ThemeService.Instance.ButtonsColor.ToAndroidColor());
                // Normal and selected text use the same foreground colour, so the selected tab is
                // shown by the indicator and the icon tint, not by its text.
                tabLayout.SetTabTextColors(
                    ThemeService.Instance.ViewsForegroundColor.ToAndroidColor(),
                    ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());

                // In these two states CreateTabs puts Top 10 third (General info 0, Rules 1, Top
                // 10 2), so index 2 opens the pager on the top 10 page, provided all three entries
                // pass the ShowBeVisible filter.
                if (ViewModel.ChallengeDetail.State == ChallengeStateSdo.InProgress ||
                    ViewModel.ChallengeDetail.State == ChallengeStateSdo.Completed)
                    tabLayout.GetTabAt(2).Select();
            }
        }

        /// <summary>
        /// General info and Rules always come first. Each LoadViewModel is a deferred factory that
        /// builds the child view model with a Navigation object wrapping this fragment's ViewModel,
        /// so every page reads the same challenge.
        /// </summary>
        private List<MvxViewPagerFragmentAdapter.FragmentInfo> CreateTabs()
        {
            var tabs = new List<MvxViewPagerFragmentAdapter.FragmentInfo>
            {
                new MvxViewPagerFragmentAdapter.FragmentInfo
                {
                    FragmentType = typeof(ChallengeDetailGeneralInfoFragment),
                    LoadViewModel =
                        () => AndroidService.Instance.ViewModelLoader
                            .LoadViewModel(new MvxViewModelRequest(typeof(ChallengeGeneralInfoViewModel), null, null),
                                new ChallengeGeneralInfoViewModel.Navigation(ViewModel), null, null),
                    Title = global::Eltaria.Mobile.EmbeddedResources.Challenges.TxtChallengeDetailGeneralInfoTitle
                },
                new MvxViewPagerFragmentAdapter.FragmentInfo
                {
                    FragmentType = typeof(ChallengeDetailRulesFragment),
                    LoadViewModel =
                        () => AndroidService.Instance.ViewModelLoader
                            .LoadViewModel(new MvxViewModelRequest(typeof(ChallengeRulesViewModel), null, null),
                                new ChallengeRulesViewModel.Navigation(ViewModel), null, null),
                    Title = global::Eltaria.Mobile.EmbeddedResources.Challenges.TxtChallengeDetailRulesTitle
                }
            };

            // A challenge that is running or finished gets a Top 10 page as its third tab.
            if (ViewModel.ChallengeDetail.State == ChallengeStateSdo.InProgress ||
                ViewModel.ChallengeDetail.State == ChallengeStateSdo.Completed)
                tabs.Add(new MvxViewPagerFragmentAdapter.FragmentInfo
                {
                    FragmentType = typeof(ChallengeDetailTop10Fragment),
                    LoadViewModel =
                        () => AndroidService.Instance.ViewModelLoader
                            .LoadViewModel(new MvxViewModelRequest(typeof(ChallengeTop10ViewModel), null, null),
                                new ChallengeTop10ViewModel.Navigation(ViewModel), null, null),
                    Title = global::Eltaria.Mobile.EmbeddedResources.Challenges.TxtChallengeDetailTop10Title
                });

            // Created never overlaps InProgress or Completed, so at most one extra tab is added;
            // for example, a Created challenge yields General info, Rules, Participants, and any
            // other state gets just the two fixed tabs.
            if (ViewModel.ChallengeDetail.State == ChallengeStateSdo.Created)
                tabs.Add(new MvxViewPagerFragmentAdapter.FragmentInfo
                {
                    FragmentType = typeof(ChallengeDetailParticipantsFragment),
                    LoadViewModel =
                        () => AndroidService.Instance.ViewModelLoader.LoadViewModel(
                            new MvxViewModelRequest(typeof(ChallengeParticipantsViewModel), null, null),
                            new ChallengeParticipantsViewModel.Navigation(ViewModel), null, null),
                    Title = global::Eltaria.Mobile.EmbeddedResources.Challenges.TxtChallengeDetailParticipantsTitle
                });

            return tabs;
        }
    }
}
