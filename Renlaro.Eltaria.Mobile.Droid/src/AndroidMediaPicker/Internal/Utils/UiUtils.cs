using System;
using Android.Content;

namespace Renlaro.Eltaria.Mobile.Droid.AndroidMediaPicker.Internal.Utils
{
    public static class UiUtils
    {
        /// <summary>
        /// How many cells of about the expected size fit across the screen, at least one.
        /// </summary>
        public static int SpanCount(Context context, int gridExpectedSize)
        {
            var screenWidth = context.Resources.DisplayMetrics.WidthPixels;
            if (gridExpectedSize <= 0)
                return 1;
            return Math.Max(1, (int)Math.Round(screenWidth / (float)gridExpectedSize));
        }
    }
}
