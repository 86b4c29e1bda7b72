// Stands in for AndroidX Core's graphics helpers (AndroidX.Core.Graphics, .Graphics.Drawable):
// colour arithmetic, drawable tinting and notification icons.
using Android.Content.Res;
using Android.Graphics;

namespace AndroidX.Core.Graphics
{
    public class ColorUtils : Java.Lang.Object
    {
        /// <summary>The colour with its alpha byte replaced.</summary>
        public static int SetAlphaComponent(int color, int alpha)
        {
            if (alpha < 0 || alpha > 255) throw new Java.Lang.IllegalArgumentException("alpha must be between 0 and 255.");
            return (color & 0x00ffffff) | (alpha << 24);
        }
    }
}

namespace AndroidX.Core.Graphics.Drawable
{
    using Drawable = Android.Graphics.Drawables.Drawable;

    public class DrawableCompat : Java.Lang.Object
    {
        public static Drawable Wrap(Drawable drawable) => drawable;
        public static void SetTint(Drawable drawable, int tint) => drawable.SetTint(tint);
    }

    public class IconCompat : Java.Lang.Object
    {
        public Bitmap Bitmap { get; private set; }
        public static IconCompat CreateWithBitmap(Bitmap bits) => new IconCompat { Bitmap = bits };
    }
}
