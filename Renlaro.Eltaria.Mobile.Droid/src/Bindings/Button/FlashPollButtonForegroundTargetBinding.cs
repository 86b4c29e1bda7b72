/*
 * Binds a color string to a button's text color as a state list, and disabled text takes the
 * theme's disabled text color. The bound string is parsed only in light mode. Dark mode, and any
 * string that cannot be parsed, fall back to the theme's button text color.
 */
using System;
using Android.Content.Res;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.Services.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.Button
{
    public class FlashPollButtonForegroundTargetBinding : MvxAndroidTargetBinding
    {
        public FlashPollButtonForegroundTargetBinding(object target) : base(target)
        {
        }

        public override Type TargetType => typeof(Android.Widget.Button);

        protected override void SetValueImpl(object target, object value)
        {
            // Anything other than a button with a non-empty string is ignored, and the previous
            // text colors stay.
            if (target is not Android.Widget.Button button || value is not string textColor ||
                textColor.IsNotNullOrEmpty() is false)
            {
                return;
            }

            Android.Graphics.Color parsedTextColor;
            if (ThemeService.Instance.UseDarkMode is false)
            {
                try
                {
                    parsedTextColor = Android.Graphics.Color.ParseColor(textColor);
                }
                catch (Java.Lang.IllegalArgumentException)
                {
                    // A malformed color string throws IllegalArgumentException, and the theme text
                    // color is used instead.
                    parsedTextColor = ThemeService.Instance.ButtonsTextColor.ToAndroidColor();
                }
            }
            else
            {
                parsedTextColor = ThemeService.Instance.ButtonsTextColor.ToAndroidColor();
            }

            // The empty state set matches every state, so it serves as the catch-all for enabled
            // buttons. It must follow the disabled entry, because the first match wins.
            var colorStateList = new ColorStateList(new[]
            {
                new[] { -global::Android.Resource.Attribute.StateEnabled }, // disabled
                new int[] { } // enabled
            }, new int[]
            {
                ThemeService.Instance.ButtonsDisabledTextColor.ToAndroidColor(),
                parsedTextColor
            });

            button.SetTextColor(colorStateList);
        }
    }
}
