/*
 * A LinearSmoothScroller that moves at a fixed speed per pixel, scaled by screen density, and caps
 * the time of any scroll step at 50 ms.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using AndroidX.RecyclerView.Widget;
using System;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls.Carousel
{
    public class HomeSmoothScroller : LinearSmoothScroller
    {
        private const int MaxScrollDuration = 50;

        public HomeSmoothScroller(Context context) : base(context)
        {
        }

        protected HomeSmoothScroller(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        protected override float CalculateSpeedPerPixel(DisplayMetrics displayMetrics)
        {
            // This returns milliseconds per pixel. At 440 dpi it is 110/440 = 0.25 ms per pixel.
            return 110f / (int)displayMetrics.DensityDpi;
        }

        protected override int CalculateTimeForScrolling(int dx)
        {
            // The base time grows with distance; the cap makes long jumps finish quickly. Example:
            // 400 px at 0.25 ms per pixel would take 100 ms, and is cut to 50.
            return Math.Min(MaxScrollDuration, base.CalculateTimeForScrolling(dx));
        }
    }
}
