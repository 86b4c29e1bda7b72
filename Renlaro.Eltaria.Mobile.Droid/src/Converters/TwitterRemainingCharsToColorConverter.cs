/*
 * Colours a count: negative values give pure red (255, 0, 0), and zero or more give the green
 * #12b512.
 */
using System;
using System.Drawing;
using System.Globalization;

using MvvmCross.Plugin.Color;
using Xamarin.Essentials;
using Color = System.Drawing.Color;

namespace Renlaro.Eltaria.Mobile.Droid.Converters
{
    public class TwitterRemainingCharsToColorConverter : MvxColorValueConverter<int>
    {
        protected override System.Drawing.Color Convert(int value, object parameter, CultureInfo culture)
        {

            if (value < 0)
            {
                return Color.FromArgb(255, 0, 0);
            }

            return ColorConverters.FromHex("#12b512");
        }
    }
}
