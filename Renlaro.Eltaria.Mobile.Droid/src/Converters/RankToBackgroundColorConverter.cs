/*
 * Returns a background drawable name for a rank. Ranks 1 to 3 get
 * primarybackground_rounded_background; everything else, including 0, gets
 * white_circle_background.
 */
using System;
using System.Globalization;
using MvvmCross.Converters;

namespace Renlaro.Eltaria.Mobile.Droid.Converters
{
    public class RankToBackgroundColorConverter : MvxValueConverter<long, string>
    {
        protected override string Convert(long value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value >= 1 && value <= 3)
            {
                return "primarybackground_rounded_background";
            }

            return "white_circle_background";
        }
    }
}
