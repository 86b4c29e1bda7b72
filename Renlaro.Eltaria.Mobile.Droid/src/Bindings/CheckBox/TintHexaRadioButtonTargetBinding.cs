/*
 * Tints a radio button's button with a colour string parsed by Android's Color.ParseColor. Null or
 * blank strings and targets that are not RadioButtons are ignored, leaving the previous tint in
 * place. A string ParseColor cannot read throws.
 */
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Widget;
using AndroidX.Core.Widget;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.Mobile.Common.Extensions;
using System;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.CheckBox
{   
    public class TintHexaRadioButtonTargetBinding : MvxAndroidTargetBinding
    {
        public TintHexaRadioButtonTargetBinding(object target)
            : base(target)
        {
        } 

        public override Type TargetType
        {
            get
            {
                return typeof(Android.Widget.RadioButton);
            }
        }
                
        protected override void SetValueImpl(object target, object value)
        {
            var actualTarget = target as Android.Widget.RadioButton;
            var actualValue = value as string;

            // The as-casts give null for any other type, so a value that is not a string is
            // skipped here along with blank ones.
            if (actualTarget is not null && actualValue.IsNotNullOrWhiteSpace())
            {
                var color = Color.ParseColor(actualValue);

                // The SDK level only chooses between the compat helper and the ButtonTintList
                // property; both receive the same single-colour state list.
                if ((int)Build.VERSION.SdkInt <= 19)
                {
                    // Pre Lollipop
                    CompoundButtonCompat.SetButtonTintList(actualTarget, ColorStateList.ValueOf(color));
                }
                else
                {
                    // Lollipop and 
                    actualTarget.ButtonTintList = ColorStateList.ValueOf(color);                    
                }
            }
        }
    }
}
