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
    }
}
