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
        /// Each of red, green and blue raised towards white by the factor (0.15 closes 15% of the
        /// gap); alpha kept.
        /// </summary>
        public static Android.Graphics.Color GetLighterColor(Android.Graphics.Color color, float factor = 0.15f)
        {
            return Android.Graphics.Color.Argb(color.A, (int)(color.R + (255 - color.R) * factor), (int)(color.G + (255 - color.G) * factor), (int)(color.B + (255 - color.B) * factor));
        }

        /// <summary>
        /// A colour is light when its perceived brightness, (299 R + 587 G + 114 B) / 1000, is 128
        /// or more.
        /// </summary>
        private static bool IsLight(Android.Graphics.Color color)
        {
            return (color.R * 299 + color.G * 587 + color.B * 114) / 1000 >= 128;
        }

        /// <summary>
        /// The colours of a button on the given colour: [0] its background, a lighter tint of it on
        /// a light colour and a darker one on a dark colour; [1] its text, black or white.
        /// </summary>
        public static int[] GetColorsFromBrightness(Android.Graphics.Color color)
        {
            return IsLight(color)
                ? new int[] { GetLighterColor(color), Android.Graphics.Color.Black }
                : new int[] { GetDarkerColor(color), Android.Graphics.Color.White };
        }

        /// <summary>
        /// [0] the image's average colour, to lay behind it; [1] the text colour that reads on it,
        /// black on a light colour and white on a dark one. Transparent pixels are left out.
        /// </summary>
        public static int[] GetBackgroundAndTextColors(Android.Graphics.Bitmap bitmap)
        {
            long r = 0, g = 0, b = 0, count = 0;
            // About a hundred samples a side are enough for an average.
            var stepX = Math.Max(1, bitmap.Width / 100);
            var stepY = Math.Max(1, bitmap.Height / 100);
            for (var y = 0; y < bitmap.Height; y += stepY)
            {
                for (var x = 0; x < bitmap.Width; x += stepX)
                {
                    var pixel = new Android.Graphics.Color(bitmap.GetPixel(x, y));
                    if (pixel.A == 0)
                        continue;
                    r += pixel.R;
                    g += pixel.G;
                    b += pixel.B;
                    count++;
                }
            }

            var background = count == 0 ? Android.Graphics.Color.White : Android.Graphics.Color.Argb(255, (int)(r / count), (int)(g / count), (int)(b / count));
            return new int[] { background, IsLight(background) ? Android.Graphics.Color.Black : Android.Graphics.Color.White };
        }

        /// <summary>
        /// The colour with its alpha multiplied by the factor (0.7 keeps 70% of it).
        /// </summary>
        public static Android.Graphics.Color AdjustAlpha(this Android.Graphics.Color color, float factor)
        {
            return Android.Graphics.Color.Argb((int)Math.Round(color.A * factor), color.R, color.G, color.B);
        }
    }
}
