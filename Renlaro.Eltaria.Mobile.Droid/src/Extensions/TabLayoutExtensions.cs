/*
 * Removes a tab layout from the screen with Gone, so it takes up no layout space.
 */
using Android.Views;
using Google.Android.Material.Tabs;


namespace Renlaro.Eltaria.Mobile.Droid.Extensions
{
    public static class TabLayoutExtensions
    {
        public static void Hide(this TabLayout tabLayout)
        {
            tabLayout.Visibility = ViewStates.Gone;
        }
    }
}
