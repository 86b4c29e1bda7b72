/*
 * Slows a RecyclerView smooth scroll to a fixed speed per pixel that depends on screen density,
 * and caps the time of any one scroll at 200 ms.
 */
using System;
using Android.Content;
using Android.Util;
using AndroidX.RecyclerView.Widget;
using Java.Lang;
using Math = System.Math;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls.Carousel
{
    public class CarouselSmoothScroller : LinearSmoothScroller
    {
        private const int MaxScrollDuration = 200;

        public CarouselSmoothScroller(Context context) : base(context)
        {
        }

        protected CarouselSmoothScroller(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        protected override float CalculateSpeedPerPixel(DisplayMetrics displayMetrics)
        {
            base.CalculateSpeedPerPixel(displayMetrics);
            // The base result is discarded. Speed is 110 divided by the density dpi, in ms per
            // pixel; at 440 dpi that is 0.25 ms per pixel.
            return 110.0f / (int)displayMetrics.DensityDpi;
        }

        protected override int CalculateTimeForScrolling(int dx)
        {
            // At 440 dpi, a 1000 px scroll would take about 250 ms and is cut to 200 ms.
            return (int)System.Math.Min(MaxScrollDuration, base.CalculateTimeForScrolling(dx));
        }
    }
}
