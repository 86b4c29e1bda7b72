/*
 * Challenges screen, placed in RootViewModel's side-navigation container. It configures
 * OldFragmentBase through overridden properties for the layout, selected menu entry, drawer lock
 * and swipe-refresh view. After the view exists, InitLayout themes three sections: current,
 * incoming and ended challenges. Each section is a card with a title and an MvxRecyclerView. Each
 * list gets a StaticBindableRecyclerAdapter with a dictionary that maps an item layout id to a
 * StaticBindingSet styling that item's title, content and separator. Back press returns to
 * first-level navigation and publishes a message to reopen the side menu.
 */
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.CardView.Widget;
using AndroidX.SwipeRefreshLayout.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Messenging.Menus;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels.Challenges;
using Eltaria.Mobile.Core.ViewModels.Root;
using Eltaria.Mobile.EmbeddedResources;
using System.Collections.Generic;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Challenges
{
    [MvxFragmentPresentation(
        typeof(RootViewModel),
        Resource.Id.side_navigation_menu_container,
        true,
        Resource.Animation.mvx_tabs_slide_in_from_right,
        Resource.Animation.mvx_tabs_slide_out_to_left,
        Resource.Animation.mvx_tabs_slide_in_from_left,
        Resource.Animation.mvx_tabs_slide_out_to_right,
        popBackStackImmediateFlag: MvxPopBackStack.Inclusive,
        addFragment: false)]
    [Register("renlaro.eltaria.mobile.droid.views.fragments.challenges.ChallengesFragment")]
    public class ChallengesFragment : OldFragmentBase<ChallengesViewModel>
    {
        /// <summary>
        /// Holds the view returned by the base OnCreateView.
        /// </summary>
        private View _view;

        protected override int FragmentId => Resource.Layout.fragment_challenges;
        protected override int SelectedMenuEntryId => Resource.Id.sideMenu_Challenges;
        protected override bool ShouldLockDrawerMenu => true;
        protected override int SwipeRefreshId => Resource.Id.fragment_challenges_swipeRefresh;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            _view = base.OnCreateView(inflater, container, savedInstanceState);
            AppLogger.Instance.TrackView(this);
            return _view;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // InitLayout reads the View property, so it must run only once a view exists and after
            // the base setup.
            if (view == null) return;

            InitLayout();
        }

        /// <summary>
        /// Assumes the host is a RootActivity. Any other host throws InvalidCastException from the
        /// cast.
        /// </summary>
        protected override void SetSupportActionLeftButton()
        {
            ((RootActivity)Activity).SetBackArrow();
        }

        protected override void SetSupportActionBarTitle()
        {
            ((RootActivity)Activity).SetSupportActionBarTitle(MenuStrings.MenuEntryChallenges.ToFirstLetterUpperCase());
        }

        /// <summary>
        /// Returns false while detached, so the back press is not consumed. Otherwise it navigates
        /// back at first level, asks for the side menu to be toggled with true, and returns true to
        /// consume the event.
        /// </summary>
        public override bool OnBackPressed()
        {
            if (Activity == null) return false;

            ((RootActivity)Activity).FirstLevelNavigationBackPressed();

            EltariaMvxMessenger.Instance.Publish(new ToggleSideNavigationMenu(this, true));
            
            return true;
        }

        /// <summary>
        /// The three sections follow the same steps: title style, card background from
        /// ViewsBackgroundColor, then an adapter if the list exists.
        /// </summary>
        private void InitLayout()
        {
            ThemeHelper.FormatViewText(View.FindViewById<TextView>(Resource.Id.fragment_challenges_current_title), TypefaceStyle.Italic, 15f);

            ThemeHelper.FormatViewTitle(View.FindViewById<TextView>(Resource.Id.fragment_challenges_current_mandatoryTitle), 17);

            View.FindViewById<CardView>(Resource.Id.fragment_challenges_current_mandatoryCard).SetBackgroundColor(
                ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());

            var currentMandatoryList = View.FindViewById<MvxRecyclerView>(Resource.Id.fragment_challenges_current_mandatoryList);
            if (currentMandatoryList != null)
            {
                // A missing list id skips the adapter. If BindingContext is not an
                // IMvxAndroidBindingContext, the as cast passes null.
                currentMandatoryList.Adapter = new StaticBindableRecyclerAdapter(BindingContext as MvvmCross.Platforms.Android.Binding.BindingContext.IMvxAndroidBindingContext, GetCurrentStaticBindingSet());
            }

            ThemeHelper.FormatViewTitle(View.FindViewById<TextView>(Resource.Id.fragment_challenges_incoming_mandatoryTitle), 17);

            View.FindViewById<CardView>(Resource.Id.fragment_challenges_incoming_mandatoryCard).SetBackgroundColor(
                ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());

            var incomingMandatoryList = View.FindViewById<MvxRecyclerView>(Resource.Id.fragment_challenges_incoming_mandatoryList);
            if (incomingMandatoryList != null)
            {
                incomingMandatoryList.Adapter = new StaticBindableRecyclerAdapter(BindingContext as MvvmCross.Platforms.Android.Binding.BindingContext.IMvxAndroidBindingContext, GetIncomingStaticBindingSet());
            }

            ThemeHelper.FormatViewTitle(View.FindViewById<TextView>(Resource.Id.fragment_challenges_ended_title), 17);

            View.FindViewById<CardView>(Resource.Id.fragment_challenges_ended_card).SetBackgroundColor(
                ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());

            var endedList = View.FindViewById<MvxRecyclerView>(Resource.Id.fragment_challenges_ended_list);
            if (endedList != null)
            {
                endedList.Adapter = new StaticBindableRecyclerAdapter(BindingContext as MvvmCross.Platforms.Android.Binding.BindingContext.IMvxAndroidBindingContext, GetEndedStaticBindingSet());
            }
        }

        /// <summary>
        /// Each list gets a fresh dictionary, so no list shares binding sets with another. Each
        /// dictionary holds a single entry keyed by that section's item layout.
        /// </summary>
        private IDictionary<int, StaticBindingSet> GetCurrentStaticBindingSet()
        {
            var dictionary = new Dictionary<int, StaticBindingSet>();
            AddCurrentStaticBindingSet(dictionary);
            return dictionary;
        }

        private IDictionary<int, StaticBindingSet> GetIncomingStaticBindingSet()
        {
            var dictionary = new Dictionary<int, StaticBindingSet>();
            AddIncomingStaticBindingSet(dictionary);
            return dictionary;
        }

        private IDictionary<int, StaticBindingSet> GetEndedStaticBindingSet()
        {
            var dictionary = new Dictionary<int, StaticBindingSet>();
            AddEndedStaticBindingSet(dictionary);
            return dictionary;
        }

        /// <summary>
        /// For item_challenge_current, the title gets bold 15 text, the content normal 15 text, and
        /// the separator the theme's list separator colour.
        /// </summary>
        private void AddCurrentStaticBindingSet(IDictionary<int, StaticBindingSet> staticBindingSetDictionary)
        {
            var staticBindingSet = new StaticBindingSet();

            staticBindingSet.Bind<TextView>(Resource.Id.item_challenge_current_title_textView).Do(textView => ThemeHelper.FormatViewText(textView, TypefaceStyle.Bold, 15f));

            staticBindingSet.Bind<TextView>(Resource.Id.item_challenge_current_content_textView).Do(textView => ThemeHelper.FormatViewText(textView, TypefaceStyle.Normal, 15f));

            staticBindingSet.Bind<View>(Resource.Id.item_challenge_current_separator_view).Do(v => v.SetBackgroundColor(ThemeService.Instance.ListSeparatorColor.ToAndroidColor()));

            // Dictionary.Add throws ArgumentException on a duplicate key. It is safe here only
            // because each dictionary is new and receives one entry.
            staticBindingSetDictionary.Add(Resource.Layout.item_challenge_current, staticBindingSet);
        }

        /// <summary>
        /// Same styling as the current set, but under the incoming item's view ids and layout key.
        /// </summary>
        private void AddIncomingStaticBindingSet(IDictionary<int, StaticBindingSet> staticBindingSetDictionary)
        {
            var staticBindingSet = new StaticBindingSet();

            staticBindingSet.Bind<TextView>(Resource.Id.item_challenge_incoming_title_textView).Do(textView => ThemeHelper.FormatViewText(textView, TypefaceStyle.Bold, 15f));

            staticBindingSet.Bind<TextView>(Resource.Id.item_challenge_incoming_content_textView).Do(textView => ThemeHelper.FormatViewText(textView, TypefaceStyle.Normal, 15f));

            staticBindingSet.Bind<View>(Resource.Id.item_challenge_incoming_separator_view).Do(v => v.SetBackgroundColor(ThemeService.Instance.ListSeparatorColor.ToAndroidColor()));

            staticBindingSetDictionary.Add(Resource.Layout.item_challenge_incoming, staticBindingSet);
        }

        /// <summary>
        /// Same styling again for ended challenges, keyed by item_challenge_ended. Changing one set
        /// does not affect the other two.
        /// </summary>
        private void AddEndedStaticBindingSet(IDictionary<int, StaticBindingSet> staticBindingSetDictionary)
        {
            var staticBindingSet = new StaticBindingSet();

            staticBindingSet.Bind<TextView>(Resource.Id.item_challenge_ended_title_textView).Do(textView => ThemeHelper.FormatViewText(textView, TypefaceStyle.Bold, 15f));

            staticBindingSet.Bind<TextView>(Resource.Id.item_challenge_ended_content_textView).Do(textView => ThemeHelper.FormatViewText(textView, TypefaceStyle.Normal, 15f));

            staticBindingSet.Bind<View>(Resource.Id.item_challenge_ended_separator_view).Do(v => v.SetBackgroundColor(ThemeService.Instance.ListSeparatorColor.ToAndroidColor()));

            staticBindingSetDictionary.Add(Resource.Layout.item_challenge_ended, staticBindingSet);
        }
    }
}
