/*
 * Sets text to #ffffff when the flag marks the current user and to #000000 for every other row.
 */
using System;
using System.Drawing;
using System.Globalization;
using MvvmCross.Plugin.Color;
using Xamarin.Essentials;

namespace Renlaro.Eltaria.Mobile.Droid.Converters
{
    public class CurrentUserForegroundColorConverter : MvxColorValueConverter<bool>
    {
        protected override Color Convert(bool value, object parameter, CultureInfo culture)
        {
            if (value)
            {
                return ColorConverters.FromHex("#ffffff");
            }

            return ColorConverters.FromHex("#000000");
        }
    }
}
