/*
 * Tints a ProgressBar's indeterminate drawable with a colour given as a string, parsed by
 * Color.ParseColor and memoised in GlobalCache.ColorsCache under that exact string. A null or
 * blank value leaves the tint unchanged.
 */
using Android.Graphics;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Helpers.GlobalCaches;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.Mobile.Common.Extensions;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.ProgressBar
{
    /// <summary>
    /// https://www.mvvmcross.com/documentation/binding/customizing-android-target-binding
    /// </summary>
    public class ColorHexaProgressBarTargetBinding : MvxAndroidTargetBinding<Android.Widget.ProgressBar, string>
    {
        public ColorHexaProgressBarTargetBinding(Android.Widget.ProgressBar target)
            : base(target)
        {
        }

        protected override void SetValueImpl(Android.Widget.ProgressBar target, string value)
        {
            if (value.IsNotNullOrWhiteSpace())
            {
                //Couleur
                if (!GlobalCache.ColorsCache.TryGet(value, out Color color))
                {
                    // Parsing happens only on a cache miss. A string ParseColor cannot read, such
                    // as "#12345", throws before anything is cached.
                    color = Color.ParseColor(value);
                    GlobalCache.ColorsCache.Add(value, color);
                }

                target.IndeterminateDrawable.SetTint(color);
            }
        }
    }
}
