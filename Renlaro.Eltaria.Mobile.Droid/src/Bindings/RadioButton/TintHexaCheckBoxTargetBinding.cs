/*
 * Tints a CheckBox's button with one colour for every state, parsed from a string by
 * Color.ParseColor. A null target or blank value is skipped, and an unparseable string throws.
 */
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Widget;
using AndroidX.Core.Widget;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.Mobile.Common.Extensions;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.RadioButton
{
    /// <summary>
    /// https://www.mvvmcross.com/documentation/binding/customizing-android-target-binding
    /// </summary>
    public class TintHexaCheckBoxTargetBinding : MvxAndroidTargetBinding<Android.Widget.CheckBox, string>
    {
        public TintHexaCheckBoxTargetBinding(Android.Widget.CheckBox target)
            : base(target)
        {
        }

        protected override void SetValueImpl(Android.Widget.CheckBox target, string value)
        {
            if (target != null && value.IsNotNullOrWhiteSpace())
            {
                //Couleur
                var color = Color.ParseColor(value);

                // The ButtonTintList property needs API 21, so API 19 and lower go through
                // CompoundButtonCompat instead.
                if (Build.VERSION.SdkInt <= BuildVersionCodes.Kitkat)
                {
                    //Android <= 4.4
                    CompoundButtonCompat.SetButtonTintList(target, ColorStateList.ValueOf(color));
                }
                else
                {
                    // ColorStateList.ValueOf gives the same colour to the checked, unchecked and
                    // disabled states.
                    target.ButtonTintList = ColorStateList.ValueOf(color);
                }
            }
        }
    }
}
