/*
 * Paints a CardView's background from a bound colour string, or from a theme colour when there is
 * none. The fallback is the theme's view background, except for the card whose id is
 * profile_more_timeline_type, which uses the call-to-action background. The fallback applies when
 * the bound string is blank or cannot be parsed.
 */
using Android.Content;
using Android.Views;
using AndroidX.CardView.Widget;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Theme;
using System;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.CardView
{
    public class BackgroundCardViewTargetBinding : MvxAndroidTargetBinding
    {
        public BackgroundCardViewTargetBinding(object target)
            : base(target)
        {
        }

        public override Type TargetValueType => typeof(AndroidX.CardView.Widget.CardView);

        protected override void SetValueImpl(object target, object value)
        {
            if (target == null)
            {
                return;
            }

            var targetControl = target as AndroidX.CardView.Widget.CardView;
            var valueColour = value as String;

            if (targetControl != null)
            {
                int color;
                string colourCode = ThemeService.Instance.ViewsBackgroundColor; // by default set the color of the view

                // Only this one layout id swaps the default colour; every other card falls back to
                // the view background.
                if (targetControl.Id == Resource.Id.profile_more_timeline_type)
                {
                    colourCode = ThemeService.Instance.CtaUscBackground;
                }

                // Color.ParseColor accepts #RRGGBB or #AARRGGBB. A value such as "#12AB3" throws
                // IllegalArgumentException, and the catch then parses the theme fallback instead.
                try
                {
                    color = Android.Graphics.Color.ParseColor(valueColour.IsNullOrWhiteSpace() ? colourCode : valueColour);
                }
                catch (Java.Lang.IllegalArgumentException)
                {
                    color = Android.Graphics.Color.ParseColor(colourCode);
                }

                targetControl.SetCardBackgroundColor(color);
            }
        }
    }
}
