/*
 * Formats an int percentage as a label by appending a percent sign, e.g. 42 becomes "42%".
 */
using System;
using System.Globalization;
using MvvmCross.Converters;

namespace Renlaro.Eltaria.Mobile.Droid.Converters
{
    public class PercentageToLabelConverter :
        MvxValueConverter<Int32, string>
    {
        protected override string Convert(Int32 value, Type targetType, object parameter, CultureInfo culture)
        {
            return $"{value}%";
        }
    }
}
