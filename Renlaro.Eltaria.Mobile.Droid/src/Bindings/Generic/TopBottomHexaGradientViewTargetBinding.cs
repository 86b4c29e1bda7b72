/*
 * Turns a hex colour string into a top-to-bottom gradient background, from the full colour to the
 * same colour at alpha 102; a null target or blank string leaves the view unchanged.
 */
using Android.Graphics;
using Android.Graphics.Drawables;
using AndroidX.Core.Graphics;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.Mobile.Common.Extensions;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.Generic
{
    /// <summary>
    /// The bottom-to-top gradient turned over: full colour at the top, 40% opacity at the bottom.
    /// </summary>
    public class TopBottomHexaGradientViewTargetBinding : MvxAndroidTargetBinding<Android.Views.View, string>
    {
        public TopBottomHexaGradientViewTargetBinding(Android.Views.View target)
           : base(target)
        {
        }

        protected override void SetValueImpl(Android.Views.View target, string value)
        {
            if (target != null && value.IsNotNullOrWhiteSpace())
            {
                // Android's ParseColor accepts "#RRGGBB", "#AARRGGBB" or a colour name, and throws
                // on anything else.
                Color color = Color.ParseColor(value);
                // 102/255 = 0.4, so "#1b9e77" fades to 0x661b9e77.
                int fadedColor = ColorUtils.SetAlphaComponent((int)color, 102);
                int[] gradientColors = new int[] { color, fadedColor };

                GradientDrawable gradientBg = new GradientDrawable(GradientDrawable.Orientation.TopBottom,
                   gradientColors);
                gradientBg.SetCornerRadius(0f);
                target.Background = gradientBg;
            }
        }
    }
}
