/*
 * Tints a ProgressBar's progress drawable, the determinate bar rather than the indeterminate one,
 * with the colour ColorHelper.GetColor returns for the bound string. A null target or a null or
 * blank value changes nothing, and no colour is cached.
 */
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.Mobile.Common.Extensions;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.ProgressBar
{
    /// <summary>
    /// https://www.mvvmcross.com/documentation/binding/customizing-android-target-binding
    /// </summary>
    public class ColorResourcesProgressBarTargetBinding : MvxAndroidTargetBinding<Android.Widget.ProgressBar, string>
    {
        public ColorResourcesProgressBarTargetBinding(Android.Widget.ProgressBar target)
            : base(target)
        {
        }

        protected override void SetValueImpl(Android.Widget.ProgressBar target, string value)
        {
            if (target != null && value.IsNotNullOrWhiteSpace())
            {
                target.ProgressDrawable.SetTint(ColorHelper.GetColor(value));
            }
        }
    }
}
