/*
 * Listener for scroll changes, given as four integers, and for scrolling stopping.
 */
namespace Renlaro.Eltaria.Mobile.Droid.Helpers.ScrollView.Interfaces
{
    public interface IScrollViewListener
    {
        void OnScrollChanged(int l, int t, int oldl, int oldt);
        void OnScrollStopped(bool isStoped);
    }
}
