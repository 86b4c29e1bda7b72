/*
 * Binds a color string to a button's background tint as a state list: enabled buttons use the
 * bound color and disabled buttons use a fixed color resource. In light mode the bound string is
 * parsed. In dark mode, or when parsing fails, the theme's button color is used, so in dark mode
 * the bound string has no effect on the result.
 */
using System;
using Android.Content.Res;
using Android.Widget;
using AndroidX.Core.Content;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.Services.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.Button
{
    public class FlashPollButtonBackgroundTargetBinding : MvxAndroidTargetBinding
    {
        public FlashPollButtonBackgroundTargetBinding(object target) : base(target)
        {
        }

        public override Type TargetType => typeof(Android.Widget.Button);

        protected override void SetValueImpl(object target, object value)
        {
            // A target that is not a button, a value that is not a string, or an empty string
            // leaves the current tint untouched.
            if (target is not Android.Widget.Button button || value is not string backgroundColor ||
                backgroundColor.IsNotNullOrEmpty() is false)
            {
                return;
            }

            Android.Graphics.Color parsedBackgroundColor;
            // Only light mode honours the bound color. Dark mode always uses the theme button
            // color.
            if (ThemeService.Instance.UseDarkMode is false)
            {
                try
                {
                    parsedBackgroundColor = Android.Graphics.Color.ParseColor(backgroundColor);
                }
                catch (Java.Lang.IllegalArgumentException)
                {
                    // ParseColor throws on a malformed string, and the theme color replaces it so
                    // the binding still applies a tint.
                    parsedBackgroundColor = ThemeService.Instance.ButtonsColor.ToAndroidColor();
                }
            }
            else
            {
                parsedBackgroundColor = ThemeService.Instance.ButtonsColor.ToAndroidColor();
            }

            // Order matters because Android uses the first state set that matches. The negated
            // StateEnabled entry catches disabled buttons before the enabled entry is checked.
            var colorStateList = new ColorStateList(new[]
            {
                new[] { -global::Android.Resource.Attribute.StateEnabled }, // disabled
                new[] { global::Android.Resource.Attribute.StateEnabled } // enabled
            }, new int[]
            {
                ContextCompat.GetColor(button.Context, Resource.Color.disabledButton),
                parsedBackgroundColor
            });

            button.BackgroundTintList = colorStateList;
        }
    }
}
