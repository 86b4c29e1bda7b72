using Android.Graphics;

namespace Renlaro.Eltaria.Mobile.Droid.Extensions
{
    public static class BitmapExtensions
    {
        /// <summary>
        /// An image wider than the screen is scaled down to the screen's width, keeping its
        /// proportions; a narrower one is returned as it is.
        /// </summary>
        public static Bitmap ResizeBitmapForWall(this Bitmap bitmap)
        {
            var screenWidth = Android.Content.Res.Resources.System.DisplayMetrics.WidthPixels;
            if (bitmap == null || screenWidth <= 0 || bitmap.Width <= screenWidth)
            {
                return bitmap;
            }

            var height = (int)((long)bitmap.Height * screenWidth / bitmap.Width);
            return Bitmap.CreateScaledBitmap(bitmap, screenWidth, height, true);
        }
    }
}
