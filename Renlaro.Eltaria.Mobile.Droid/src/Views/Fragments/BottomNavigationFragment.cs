/*
 * Builds the bottom bar's five menu items in code from string keys. Each item gets an id, title
 * and icon derived from its key, and a visibility read once from the view model's Show flags. The
 * selection handler turns the item id back into its key and navigates accordingly, unless the
 * static SuppressHomeButtonClick flag is set. The root activity gets the bar on view creation, and
 * the handler is detached in OnDestroyView.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using Google.Android.Material.BottomNavigation;
using Google.Android.Material.Navigation;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views.Fragments;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.ViewModels.Chat;
using Eltaria.Mobile.Core.ViewModels.Leaderboard;
using Eltaria.Mobile.Core.ViewModels.Newsfeed;
using Eltaria.Mobile.Core.ViewModels.Notifications;
using Eltaria.Mobile.Core.ViewModels.Root;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments
{
    /// <summary>
    /// The root screen's bottom bar: home, newsfeed, chat, leaderboard and notifications, each shown
    /// as the view model says. It is the root activity's BottomNavigationView while its view lives;
    /// a selection opens the entry's screen.
    /// </summary>
    [MvxFragmentPresentation(typeof(RootViewModel), Resource.Id.bottom_navigation_container, false)]
    [Register("renlaro.eltaria.mobile.droid.views.fragments.BottomNavigationFragment")]
    public class BottomNavigationFragment : MvxFragment<BottomNavigationViewModel>
    {
        /// <summary>
        /// Set by the menu selection around a programmatic selection, which the selection handler
        /// then ignores.
        /// </summary>
        public static bool SuppressHomeButtonClick { get; set; }

        /// <summary>
        /// Held so OnDestroyView can detach the handler from the same view it was attached to.
        /// </summary>
        private BottomNavigationView _bottomNavigationView;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            return this.BindingInflate(Resource.Layout.fragment_bottom_navigation, null);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            if (view == null)
                return;

            _bottomNavigationView = view.FindViewById<BottomNavigationView>(Resource.Id.bottom_navigation_view);
            // Order follows the call order, 0 to 4, so home comes first and notifications last;
            // each visibility is read once here from the view model.
            AddEntry(nameof(Resource.Id.MenuEntryHome), 0, ViewModel.ShowHome);
            AddEntry(nameof(Resource.Id.MenuEntryNewsfeed), 1, ViewModel.ShowNewsfeed);
            AddEntry(nameof(Resource.Id.MenuEntryChat), 2, ViewModel.ShowChat);
            AddEntry(nameof(Resource.Id.MenuEntryLeaderboard), 3, ViewModel.ShowLeaderboard);
            AddEntry(nameof(Resource.Id.MenuEntryNotifications), 4, ViewModel.ShowNotifications);
            _bottomNavigationView.ItemSelected += BottomNavigationView_ItemSelected;

            ((RootActivity)Activity).BottomNavigationView = _bottomNavigationView;
        }

        public override void OnDestroyView()
        {
            if (_bottomNavigationView != null)
                _bottomNavigationView.ItemSelected -= BottomNavigationView_ItemSelected;
            base.OnDestroyView();
        }

        private void AddEntry(string key, int order, bool visible)
        {
            // Every item goes in group 0, and its id comes from the key so the selection handler
            // can map it back with GetMenuEntryViewKey.
            _bottomNavigationView.Menu.Add(0, key.GetMenuEntryViewId(), order, key.GetMenuEntryTitle())
                .SetIcon(key.ToMenuIconDrawableId())
                .SetVisible(visible);
        }

        private void BottomNavigationView_ItemSelected(object sender, NavigationBarView.ItemSelectedEventArgs e)
        {
            // While the flag is set every selection is ignored, not only home.
            if (SuppressHomeButtonClick)
                return;

            // The cases are the keys passed to AddEntry; an id whose key matches none of them does
            // nothing.
            switch (e.Item.ItemId.GetMenuEntryViewKey())
            {
                // Home goes back through the root activity instead of navigating to a view model.
                case nameof(Resource.Id.MenuEntryHome):
                    ((RootActivity)Activity)?.GoBackHome();
                    break;
                case nameof(Resource.Id.MenuEntryNewsfeed):
                    NavigationService.Instance.Navigate<NewsfeedViewModel>();
                    break;
                case nameof(Resource.Id.MenuEntryChat):
                    NavigationService.Instance.Navigate<ChatViewModel>();
                    break;
                case nameof(Resource.Id.MenuEntryLeaderboard):
                    // Only the leaderboard is opened with a navigation argument.
                    NavigationService.Instance.Navigate<LeaderboardViewModel, LeaderboardViewModel.Nav>(new LeaderboardViewModel.Nav(true));
                    break;
                case nameof(Resource.Id.MenuEntryNotifications):
                    NavigationService.Instance.Navigate<NotificationsViewModel>();
                    break;
            }
        }
    }
}
