/*
 * Formats milliseconds as elapsed time text. Integer division drops the remainder, so 65999 ms
 * becomes 65 seconds, shown as 01:05.
 */
using System;
using System.Globalization;
using Android.Text.Format;
using MvvmCross.Converters;

namespace Renlaro.Eltaria.Mobile.Droid.Converters
{
    public class ElapsedTimeConverter: MvxValueConverter<long, string>
    {
        protected override string Convert(long value, Type targetType, object parameter, CultureInfo culture)
        {
            return DateUtils.FormatElapsedTime(value / 1000);
        }
    }
}
