/*
 * Lists the user's badge groups. The outer RecyclerView gets a StaticBindableRecyclerAdapter whose
 * binding set styles each group's title, tints its icon and gives its inner RecyclerView a second
 * adapter that styles each badge's text. The fragment listens to the view model's PropertyChanged
 * from OnViewModelSet until OnDestroy and fills the empty-state title whenever HasNoBadge changes.
 * The drawer is locked, the left button is a back arrow, and back goes to first-level navigation.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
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
using Eltaria.Mobile.Core.ViewModels;
using Eltaria.Mobile.Core.ViewModels.Root;
using Eltaria.Mobile.EmbeddedResources;
using System.Collections.Generic;
using System.Linq;
using Eltaria.Mobile.Core.ViewModels.Badges;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Badges
{
    [MvxFragmentPresentation(typeof(RootViewModel), 2131231443, true, 2130772005, 2130771969, 2130771968, 2130772013, popBackStackImmediateFlag: MvvmCross.Platforms.Android.Presenters.Attributes.MvxPopBackStack.Inclusive)]
    [Register("renlaro.eltaria.mobile.droid.views.fragments.BadgeFragment")]
    public class BadgeFragment : OldFragmentBase<BadgesViewModel>
    {
        TextView _noBadgeTitle;
        View _view;

        // Metrics
        protected override int FragmentId => 2131427379;

        protected override int SelectedMenuEntryId => 2131230756;

        // Layout
        protected override bool ShouldLockDrawerMenu => true;

        protected override int SwipeRefreshId => 2131231079;

        public override void OnViewModelSet()
        {
            base.OnViewModelSet();
            // Subscribed as soon as the view model is set; OnDestroy undoes it.
            ViewModel.PropertyChanged += ViewModelOnPropertyChanged;
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            // Removing the handler keeps the view model from holding on to this fragment after it
            // is destroyed.
            ViewModel.PropertyChanged -= ViewModelOnPropertyChanged;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            _view = base.OnCreateView(inflater, container, savedInstanceState);
            AppLogger.Instance.TrackView(this);

            return _view;
        }

        /// <summary>
        /// Reacts only to HasNoBadge; every other property change is ignored.
        /// </summary>
        void ViewModelOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs propertyChangedEventArgs)
        {
            // When HasNoBadge changes, the empty-state title is copied from the first badge group;
            // with no groups, or an empty list, the text becomes null.
            if (propertyChangedEventArgs.PropertyName == nameof(ViewModel.HasNoBadge))
            {
                // _noBadgeTitle is set by InitLayout, when the view is made.
                _noBadgeTitle.Text = ViewModel.Badges?.ToList().FirstOrDefault()?.Title;
            }
        }

        /// <summary>
        /// The title is MenuStrings.MenuEntryMyBadges with its first letter upper-cased.
        /// </summary>
        protected override void SetSupportActionBarTitle()
        {
            ((RootActivity)Activity).SetSupportActionBarTitle(MenuStrings.MenuEntryMyBadges.ToFirstLetterUpperCase());
        }

        public override bool OnBackPressed()
        {
            // With no host activity, false leaves the press unconsumed. Otherwise it goes to
            // first-level back navigation, a ToggleSideNavigationMenu message with true is
            // published, and true marks the press as handled.
            if (Activity == null)
            {
                return false;
            }
            ((RootActivity)Activity).FirstLevelNavigationBackPressed();
            EltariaMvxMessenger.Instance.Publish(new ToggleSideNavigationMenu(this, true));
            return true;
        }

        protected override void SetSupportActionLeftButton()
        {
            ((RootActivity)Activity).SetBackArrow();
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            if (view == null)
            {
                return;
            }

            InitLayout();
        }

        private void InitLayout()
        {
            // Kept in a field because the PropertyChanged handler writes its text; it is found on
            // the view stored by OnCreateView.
            _noBadgeTitle = _view.FindViewById<TextView>(2131233737);
            ThemeHelper.FormatViewText(_noBadgeTitle, Android.Graphics.TypefaceStyle.Italic, 15f);
            // This image takes the alternate foreground color, unlike the group icons, which take
            // ViewsForegroundColor.
            View.FindViewById<ImageView>(2131233738).SetColorFilter(ThemeService.Instance.ViewsForegroundAlternateColor.ToAndroidColor());
            // The outer adapter gets the fragment's binding context as IMvxAndroidBindingContext
            // together with the group binding sets.
            View.FindViewById<MvxRecyclerView>(2131231078).Adapter = new StaticBindableRecyclerAdapter(BindingContext as IMvxAndroidBindingContext, GetStaticBindingList());
        }

        /// <summary>
        /// Builds the outer binding sets: one StaticBindingSet, keyed by a resource id, that
        /// attaches setup actions by view id to a group's title, icon and inner list.
        /// </summary>
        private IDictionary<int, StaticBindingSet> GetStaticBindingList()
        {
            var bindingList = new Dictionary<int, StaticBindingSet>();

            StaticBindingSet badgeSet = new StaticBindingSet();
            badgeSet.Bind<TextView>(2131232002).Do(textView =>
            {
                ThemeHelper.FormatViewTitle(textView, 17f);
            });
            badgeSet.Bind<ImageView>(2131232001).Do(v => v.SetColorFilter(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor()));

            // Each time this action runs, it builds a new adapter and a new item binding
            // dictionary, so every inner list gets its own.
            badgeSet.Bind<MvxRecyclerView>(2131232000).Do(v =>
            {
                v.Adapter = new StaticBindableRecyclerAdapter(BindingContext as IMvxAndroidBindingContext, GetStaticBindingItem());
            });

            bindingList.Add(2131427535, badgeSet);

            return bindingList;
        }

        /// <summary>
        /// Builds the inner binding sets: a single set, keyed by a resource id, that gives each
        /// badge's text view normal styling at size 15.
        /// </summary>
        private IDictionary<int, StaticBindingSet> GetStaticBindingItem()
        {
            var bindingList = new Dictionary<int, StaticBindingSet>();

            StaticBindingSet badgeSet = new StaticBindingSet();
            badgeSet.Bind<TextView>(2131232003).Do(textView =>
            {
                ThemeHelper.FormatViewText(textView, Android.Graphics.TypefaceStyle.Normal, 15f);
            });

            bindingList.Add(2131427533, badgeSet);

            return bindingList;
        }
    }
}
