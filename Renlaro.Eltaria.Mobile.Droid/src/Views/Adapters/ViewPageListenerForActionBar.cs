/*
 * Keeps an action bar's selected navigation item in step with a ViewPager: each page selection
 * selects the item at the same position.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.ViewPager.Widget;
using ViewPager = AndroidX.ViewPager.Widget.ViewPager;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Adapters
{
    public class ViewPageListenerForActionBar : ViewPager.SimpleOnPageChangeListener
    {
        private readonly ActionBar _bar;

        public ViewPageListenerForActionBar(ActionBar bar)
        {
            _bar = bar;
        }

        
        public override void OnPageSelected(int position)
        {
            // With a null action bar, this does nothing.
            _bar?.SetSelectedNavigationItem(position);
        }

    }
    

}
