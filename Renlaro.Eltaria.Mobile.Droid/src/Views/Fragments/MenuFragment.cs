using System;
using System.ComponentModel;
using System.Linq;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Google.Android.Material.Navigation;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views.Fragments;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Messenging.Menus;
using Eltaria.Mobile.Core.ViewModels.Root;
using Eltaria.Mobile.Core.ViewModels.Root.Menus;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments
{
    /// <summary>
    /// The side menu, in the root screen's drawer: the user's name and company above the entries of
    /// the current mode (admin or user) that are to be seen, in their order, then the user's other
    /// companies. It is the root activity's NavigationView while its view lives.
    /// </summary>
    [MvxFragmentPresentation(typeof(RootViewModel), Resource.Id.nav_host_fragment, false)]
    [Register("renlaro.eltaria.mobile.droid.views.fragments.MenuFragment")]
    public class MenuFragment : MvxFragment<MenuViewModel>
    {
        private NavigationView _navigationView;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            return this.BindingInflate(Resource.Layout.fragment_menu, null);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            if (view == null)
                return;

            _navigationView = view.FindViewById<NavigationView>(Resource.Id.side_navigation_view);
            ((RootActivity)Activity).NavigationView = _navigationView;

            var set = this.CreateBindingSet<MenuFragment, MenuViewModel>();
            set.Bind(view.FindViewById<TextView>(Resource.Id.menu_header_display_name)).For("Text").To(vm => vm.MenuHeader.DisplayName);
            set.Bind(view.FindViewById<TextView>(Resource.Id.menu_header_company_name)).For("Text").To(vm => vm.MenuHeader.CompanyName);
            set.Apply();

            ViewModel.PropertyChanged += ViewModel_PropertyChanged;
            FillMenu();
        }

        public override void OnDestroyView()
        {
            ViewModel.PropertyChanged -= ViewModel_PropertyChanged;
            base.OnDestroyView();
        }

        /// <summary>
        /// The entries are built once the view model has loaded them, and again on each change of
        /// mode or companies.
        /// </summary>
        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName is nameof(MenuViewModel.MenuEntries) or nameof(MenuViewModel.AdminMenuEntries)
                or nameof(MenuViewModel.IsAdminDisplay) or nameof(MenuViewModel.Companies))
            {
                Activity?.RunOnUiThread(FillMenu);
            }
        }

        private void FillMenu()
        {
            var menu = _navigationView?.Menu;
            if (menu == null || ViewModel == null)
                return;

            menu.Clear();
            var entries = ViewModel.IsAdminDisplay ? ViewModel.AdminMenuEntries : ViewModel.MenuEntries;
            foreach (var entry in entries.Safe().Where(e => e.Value.ShouldBeVisible).OrderBy(e => e.Value.Order))
            {
                var command = entry.Value.Command;
                menu.Add(0, MenuEntryItemId(entry.Key), entry.Value.Order, entry.Value.Label)
                    .SetCheckable(true)
                    .SetOnMenuItemClickListener(new ItemClickListener(() => command?.ExecuteAsync(typeof(MenuViewModel))));
            }

            if (ViewModel.IsAdminDisplay)
                return;

            foreach (var company in ViewModel.Companies.Safe())
            {
                menu.Add(1, 0, menu.Size(), company.Name)
                    .SetOnMenuItemClickListener(new ItemClickListener(() => ViewModel.QuickChangeChangeCompanyCommand.ExecuteAsync(company)));
            }
        }

        /// <summary>
        /// An entry's item takes the app's id named after its key (Resource.Id.MenuEntryMyAccount for
        /// "MenuEntryMyAccount"), the id a screen names when it selects its entry.
        /// </summary>
        private static int MenuEntryItemId(string key)
            => typeof(Resource.Id).GetField(key)?.GetValue(null) as int? ?? 0;

        /// <summary>
        /// A tap closes the drawer and runs the item's action.
        /// </summary>
        private class ItemClickListener : Java.Lang.Object, IMenuItemOnMenuItemClickListener
        {
            private readonly Action _action;

            public ItemClickListener(Action action)
            {
                _action = action;
            }

            public bool OnMenuItemClick(IMenuItem item)
            {
                EltariaMvxMessenger.Instance.Publish(new ToggleSideNavigationMenu(this, false));
                _action();
                return true;
            }
        }
    }
}
