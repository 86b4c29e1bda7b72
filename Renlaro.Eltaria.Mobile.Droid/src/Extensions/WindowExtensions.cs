/*
 * Estimates the status bar height as the top edge, in pixels, of the window's visible display
 * frame, which starts below the status bar.
 */
using Android.Graphics;
using Android.Views;

namespace Renlaro.Eltaria.Mobile.Droid.Extensions
{
    public static class WindowExtensions
    {
        public static int GetStatusBarHeight(this Window window)
        {
            var rectangle = new Rect();
            window.DecorView.GetWindowVisibleDisplayFrame(rectangle);
            return rectangle.Top;
        }
    }
}
