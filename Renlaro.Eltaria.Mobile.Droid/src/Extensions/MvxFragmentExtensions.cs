/*
 * Keeps the checked entry of the root activity's left drawer and bottom navigation in step with
 * the fragment on screen. Both methods require the fragment's Activity to be a RootActivity and
 * share its PreviousMenuItemId. SelectMenuEntry unchecks the entry recorded there and records the
 * new one, while ClearLeftMenuSelection unchecks it and resets the id to 0.
 */
using Renlaro.Eltaria.Mobile.Droid;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments;
using Google.Android.Material.Navigation;
using MvvmCross.Platforms.Android.Views.Fragments;
using Eltaria.Mobile.Core.Extensions;

namespace Renlaro.Eltaria.Mobile.Droid.Extensions
{
    public static class MvxFragmentExtensions
    {
        public static void SelectMenuEntry(this MvxFragment fragment, bool isAdminDisplay, int selectedMenuEntryId)
        {
            if (fragment.Activity == null)
            {
                return;
            }

            var leftMenu = ((RootActivity)fragment.Activity).NavigationView;
            var bottomMenu = ((RootActivity)fragment.Activity).BottomNavigationView;

            if (leftMenu == null || bottomMenu == null)
            {
                return;
            }

            // The previous id is looked up in the left menu first, and in the bottom menu only
            // when the left menu has no such item.
            var previousItem = leftMenu?.Menu?.FindItem(((RootActivity)fragment.Activity).PreviousMenuItemId) ??
                (bottomMenu as NavigationBarView)?.Menu?.FindItem(((RootActivity)fragment.Activity).PreviousMenuItemId);
            previousItem?.SetChecked(false);
            ((RootActivity)fragment.Activity).PreviousMenuItemId = selectedMenuEntryId;

            Android.Views.IMenuItem selectedItem;
            if (selectedMenuEntryId.IsBottomMenuEntry())
            {
                selectedItem = bottomMenu.Menu?.FindItem(selectedMenuEntryId);
                // The static flag is set only while SelectedItemId is assigned, so any handler
                // reached through that assignment sees SuppressHomeButtonClick as true; it is
                // reset right after.
                BottomNavigationFragment.SuppressHomeButtonClick = true;
                bottomMenu.SelectedItemId = selectedMenuEntryId;
                BottomNavigationFragment.SuppressHomeButtonClick = false;
            }
            else
            {
                selectedItem = leftMenu.Menu?.FindItem(selectedMenuEntryId);
            }

            if (selectedItem != null)
            {
                // The item is made checkable before it is checked, so that the checked state can
                // be shown.
                selectedItem.SetCheckable(true);
                selectedItem.SetChecked(true);
            }
        }

        public static void ClearLeftMenuSelection(this MvxFragment fragment, bool isAdminDisplay)
        {
            if (fragment.Activity == null)
            {
                return;
            }

            var previousItem = ((RootActivity)fragment.Activity).NavigationView?.Menu.FindItem(((RootActivity)fragment.Activity).PreviousMenuItemId);
            previousItem?.SetChecked(false);
            ((RootActivity)fragment.Activity).PreviousMenuItemId = 0;
        }
    }
}
