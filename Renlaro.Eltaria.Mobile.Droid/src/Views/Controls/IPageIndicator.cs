/*
 * Page indicator that is also a page change listener itself. It binds to a ViewPager, optionally
 * at an initial position, sets the current item, accepts a further listener and refreshes when the
 * data changes.
 */
using AndroidX.ViewPager.Widget;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls
{
    public interface IPageIndicator : ViewPager.IOnPageChangeListener
    {
        void SetViewPager(ViewPager view);
        void SetViewPager(ViewPager view, int initialPosition);
        void SetCurrentItem(int item);
        void SetOnPageChangeListener(ViewPager.IOnPageChangeListener listener);
        void NotifyDataSetChanged();
    }
}
