/*
 * Styles a channel label as normal text at size 15. The colour is the theme's popup text colour
 * when the flag is true and its disabled-button colour when false.
 */
using Android.Graphics;
using MvvmCross.Platforms.Android.Binding.Target;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.EmbeddedResources;
using AResources = Android.Resources;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.TextView
{
    public class DisabledChannelTextViewTargetBinding : MvxAndroidTargetBinding<Android.Widget.TextView, bool> 
    {
        public DisabledChannelTextViewTargetBinding(Android.Widget.TextView target) : base(target)
        {
        }

        protected override void SetValueImpl(Android.Widget.TextView target, bool value)
        {
            // The formatting is applied on every update, whatever the flag.
            ThemeHelper.FormatViewText(target, TypefaceStyle.Normal, 15);
            if (value)
            {
                target.SetTextColor(ThemeService.Instance.PopupTextColor.ToAndroidColor());
            }
            else
            {
                target.SetTextColor(ThemeService.Instance.ButtonDisabledColor.ToAndroidColor());
            }
        }
    }
}
