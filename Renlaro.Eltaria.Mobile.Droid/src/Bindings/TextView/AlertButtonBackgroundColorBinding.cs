/*
 * Styles an alert button with 15 dip text, a normal typeface style, the theme's text colour and a
 * rounded background. The background's corner radius is 30 px. Its fill is the theme button colour
 * when the flag is true and the popup button background colour when false.
 */
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Widget;
using AndroidX.Core.Content;
using MvvmCross.Platforms.Android.Binding.Target;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Color = Android.Resource.Color;
using Eltaria.Mobile.Core.Services.Theme;
using AResources = Android.Resources;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.TextView
{
    public class AlertButtonBackgroundColorBinding : MvxAndroidTargetBinding<Android.Widget.Button, bool>
    {
        public AlertButtonBackgroundColorBinding(Android.Widget.Button control) : base(control)
        {
        }

        protected override void SetValueImpl(Android.Widget.Button control, bool value)
        {
            if (control != null)
            {
                control.SetTextSize(Android.Util.ComplexUnitType.Dip, 15);
                control.SetTypeface(control.Typeface, TypefaceStyle.Normal);
                control.SetTextColor(ThemeService.Instance.ButtonsTextColor.ToAndroidColor());
                // A new GradientDrawable is built on every update. SetColor still takes effect
                // after the drawable is assigned, because the button holds this same instance.
                GradientDrawable border = new GradientDrawable();
                border.SetCornerRadius(30);
                control.SetBackgroundDrawable(border);
                if (value)
                {
                    border.SetColor(ThemeService.Instance.ButtonsColor.ToAndroidColor());
                }
                else
                {
                    border.SetColor(ContextCompat.GetColor(AndroidService.Instance.Context, AResources.Resource.Color.popup_button_background_viewholder_color));
                }
            }
        }
    } 
}
