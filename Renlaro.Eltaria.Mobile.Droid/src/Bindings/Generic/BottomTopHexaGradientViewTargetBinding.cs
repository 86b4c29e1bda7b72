/*
 * Turns a color string bound from the view model into a vertical gradient background on any
 * Android view. Each bound value is parsed, a translucent copy of the color is made, and both
 * colors go into a new GradientDrawable that replaces the view's background.
 */
using Android.Graphics;
using Android.Graphics.Drawables;
using AndroidX.Core.Graphics;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.Mobile.Common.Extensions;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.Generic
{
    /// <summary>
    /// Binder class for a background gradient color
    /// </summary>
    public class BottomTopHexaGradientViewTargetBinding : MvxAndroidTargetBinding<Android.Views.View, string>
    {
        public BottomTopHexaGradientViewTargetBinding(Android.Views.View target)
           : base(target)
        {
        }

        /// <inheritdoc />
        protected override void SetValueImpl(Android.Views.View target, string value)
        {
            // A null target or a blank string leaves the existing background untouched.
            if (target != null && value.IsNotNullOrWhiteSpace())
            {
                Color color = Color.ParseColor(value);
                // An alpha of 102 out of 255 is about 40% opacity. With TopBottom orientation the
                // first array entry sits at the top, so the gradient runs from the faded color at
                // the top to the full color at the bottom.
                int fadedColor = ColorUtils.SetAlphaComponent((int)color, 102);
                int[] gradientColors = new int[] { fadedColor, color };

                GradientDrawable gradientBg = new GradientDrawable(GradientDrawable.Orientation.TopBottom,
                   gradientColors);
                gradientBg.SetCornerRadius(0f);
                target.Background = gradientBg;
            }
        }
    }
}
