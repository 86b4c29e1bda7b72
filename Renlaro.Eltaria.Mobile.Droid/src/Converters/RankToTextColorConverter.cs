/*
 * Makes rank text white for ranks 1 to 3 and black otherwise. The three-argument FromArgb gives
 * fully opaque colours.
 */
using System;
using System.Drawing;
using System.Globalization;
using MvvmCross.Plugin.Color;

namespace Renlaro.Eltaria.Mobile.Droid.Converters
{
    public class RankToTextColorConverter: MvxColorValueConverter<int>
    {
        protected override Color Convert(int value, object parameter, CultureInfo culture)
        {
            if (value >= 1 && value <= 3)
            {
                return Color.FromArgb(255, 255, 255);
            }

            return Color.FromArgb(0, 0, 0);
        }
    }
}
