/*
 * Untyped binding that tints a ProgressBar's indeterminate drawable with the colour
 * ColorHelper.GetColor returns for a string value.
 */
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using MvvmCross.Platforms.Android.Binding.Target;
using System;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.ProgressBar
{
    /// <summary>
    /// https://www.mvvmcross.com/documentation/binding/customizing-android-target-binding
    /// </summary>
    public class ColorInderterminateProgressBarTargetBinding : MvxAndroidTargetBinding
    {
        public ColorInderterminateProgressBarTargetBinding(object target)
            : base(target)
        {
        }

        public override Type TargetType => typeof(string);

        protected override void SetValueImpl(object target, object value)
        {
            // A target that is not a ProgressBar, or a value that is not a string (including
            // null), is ignored without error.
            if (target is Android.Widget.ProgressBar progressBar && value is string valueString)
            {
                progressBar.IndeterminateDrawable.SetTint(ColorHelper.GetColor(valueString));
            }
        }
    }
}
