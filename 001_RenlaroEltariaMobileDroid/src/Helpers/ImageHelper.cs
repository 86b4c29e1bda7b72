using Android.Content;
using Bumptech.Glide;

namespace Renlaro.Eltaria.Mobile.Droid.Helpers
{
    public static class ImageHelper
    {
        public static int GetAspectRatioHeight(int imageViewWidth, int imageRealWidth, int imageRealHeight, float density, int? maxHeight = null)
        {
            // Scales height by the percentage the width shrinks, truncated to a whole percent.
            // Example: real 1000x800 shown at 500 wide gives 50% and a 400 reduction, so height
            // 400. imageRealWidth must be non-zero.
            var heightReduction = ((imageRealWidth - imageViewWidth) * 100 / imageRealWidth) * imageRealHeight / 100;
            var height = imageRealHeight - heightReduction;

            if (maxHeight == null)
            {
                // Default cap is 575 density-independent pixels, for example 1150 px at density 2.
                maxHeight = (int)(575 * density);
            }

            if (height <= maxHeight)
            {
                return height;
            }
            else
            {
                return maxHeight.Value;
            }
        }

        public static int GetHdRatioHeight(int targetedWidth)
        {
            // 16:9 height, for example 1920 gives 1080.
            return (targetedWidth * 9) / 16;
        }

        /// <summary>
        /// Each of red, green and blue lowered by the factor (0.15 gives 85% of each); alpha kept.
        /// </summary>
        public static Android.Graphics.Color GetDarkerColor(Android.Graphics.Color color, float factor = 0.15f)
        {
            return Android.Graphics.Color.Argb(color.A, (int)(color.R * (1 - factor)), (int)(color.G * (1 - factor)), (int)(color.B * (1 - factor)));
        }

        /// <summary>
        /// The colour with its alpha multiplied by the factor (0.7 keeps 70% of it).
        /// </summary>
        public static Android.Graphics.Color AdjustAlpha(Android.Graphics.Color color, float factor)
        {
            return Android.Graphics.Color.Argb((int)Math.Round(color.A * factor), color.R, color.G, color.B);
        }
    }
}
