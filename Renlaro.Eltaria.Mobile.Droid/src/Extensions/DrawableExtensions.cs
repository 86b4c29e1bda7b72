using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;

namespace Renlaro.Eltaria.Mobile.Droid.Extensions
{
    /// <summary>
    /// Extensions méthodes for <see cref="Drawable"/>
    /// </summary>
    public static class DrawableExtensions
    {
        /// <summary>
        /// On API 29 (Q) and above, the given blend mode is used; the porter argument is never
        /// read.
        /// </summary>
        public static void SetColorFilter(this Drawable drawable, Android.Graphics.Color color, PorterDuff.Mode porter, BlendMode mode)
        {
            if ((int) Build.VERSION.SdkInt >= (int) BuildVersionCodes.Q)
            {
                drawable.SetColorFilter(new BlendModeColorFilter(color, mode));
            }
            else
            {
                // Before Q, a plain tint is applied and the blend mode is ignored.
                drawable.SetTint(color);
            }
        }

        /// <summary>
        /// The bitmap of an image loaded for a wall cell (see <see cref="GetBitmap"/>).
        /// </summary>
        public static Bitmap GetBitmapForCell(this object resource) => resource.GetBitmap();

        /// <summary>
        /// The bitmap of a loaded image, whether it came as a bitmap or as a bitmap drawable; null
        /// for anything else.
        /// </summary>
        public static Bitmap GetBitmap(this object resource)
        {
            return resource switch
            {
                Bitmap bitmap => bitmap,
                BitmapDrawable bitmapDrawable => bitmapDrawable.Bitmap,
                _ => null
            };
        }
    }
}
