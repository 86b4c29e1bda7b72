/*
 * Finds the checked entry of a navigation view's menu by scanning top-level items in order,
 * returning the first checked one or null when none is checked.
 */
using Android.Views;
using Google.Android.Material.Navigation;

namespace Renlaro.Eltaria.Mobile.Droid.Extensions
{
    public static class NavigationViewExtensions
    {
        public static IMenuItem GetSelectedItem(this NavigationView navigationView)
        {
            var menu = navigationView.Menu;
            for (var i = 0; i < menu.Size(); i++)
            {
                IMenuItem item = menu.GetItem(i);
                if (item.IsChecked) return item;
            }

            return null;
        }
    }
}
