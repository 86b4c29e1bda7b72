/*
 * Colors a social network button background: a fixed resource color when connected, otherwise the
 * theme's ButtonsColor.
 */
using System;
using System.Drawing;
using System.Globalization;
using AndroidX.Core.Content;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using MvvmCross.Plugin.Color;
using Eltaria.Mobile.Core.Services.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Converters.SocialNetworks
{
    public class SocialNetworkIsConnectedToBackgroundConverter : MvxColorValueConverter<bool>
    {
        protected override Color Convert(bool value, object parameter, CultureInfo culture)
        {
            if (value)
            {
                var nativeColor = new Android.Graphics.Color(ContextCompat.GetColor(AndroidService.Instance.Context, 2131034163));
                return Color.FromArgb(nativeColor.ToArgb());
            }

            // ButtonsColor is converted through ToAndroidColor and cast to int. This lets both
            // branches take the same Android to System.Drawing ARGB conversion.
            var androidColor = new Android.Graphics.Color((int)ThemeService.Instance.ButtonsColor.ToAndroidColor());
            return Color.FromArgb(androidColor.ToArgb());
        }
    }
}
