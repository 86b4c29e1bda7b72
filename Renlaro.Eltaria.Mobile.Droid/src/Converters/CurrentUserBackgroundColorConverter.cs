/*
 * Gives the current user's row a #fcbf00 background and every other row a #ffffff background.
 */
using System;
using System.Drawing;
using System.Globalization;
using MvvmCross.Plugin.Color;
using Xamarin.Essentials;

namespace Renlaro.Eltaria.Mobile.Droid.Converters
{
    public class CurrentUserBackgroundColorConverter :  MvxColorValueConverter<bool>
    {
        protected override Color Convert(bool value, object parameter, CultureInfo culture)
        {
            if (value)
            {
                return ColorConverters.FromHex("#fcbf00");
            }

            return ColorConverters.FromHex("#ffffff");
        }
    }
}
