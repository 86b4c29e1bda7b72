/*
 * Formats a count as plus-prefixed badge text capped at +99. For example, 2 gives +2, 98 gives
 * +98, 150 gives +99, and 1 or less gives an empty string.
 */
using System;
using System.Globalization;
using MvvmCross.Converters;

namespace Renlaro.Eltaria.Mobile.Droid.Converters
{
    public class CountToStringConverter : MvxValueConverter<int, string>
    {
        protected override string Convert(int value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value > 1 && value < 99)
            {
                return $"+{value}";
            }

            if (value >= 99)
            {
                
                return "+99";
            }

            return string.Empty;
        }
    }
}
