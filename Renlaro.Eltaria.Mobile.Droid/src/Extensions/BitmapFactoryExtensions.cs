/*
 * Turns the decoded image size in BitmapFactory.Options into a downsampling factor, and returns 1
 * when the image already fits.
 */
using System;
using Android.Graphics;

namespace Renlaro.Eltaria.Mobile.Droid.Extensions
{
    public static class BitmapFactoryExtensions
    {
        public static int CalculateInSampleSize(this BitmapFactory.Options options, int reqWidth, int reqHeight)
        {
            var originalHeight = options.OutHeight;
            var originalWidth = options.OutWidth;
            float inSampleSize = 1;
            if (originalHeight > reqHeight || originalWidth > reqWidth)
            {
                // The larger of the height and width ratios is taken, then rounded up. Example:
                // 4000x3000 against 1000x1000 gives ratios 3 and 4, so 4; a width of 2500 gives
                // 2.5, which becomes 3.
                inSampleSize = Math.Max(originalHeight / (float)reqHeight, originalWidth / (float)reqWidth);
            }

            return (int)Math.Ceiling(inSampleSize);
        }
    }
}
