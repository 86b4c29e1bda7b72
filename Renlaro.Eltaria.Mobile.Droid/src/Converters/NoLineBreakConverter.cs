/*
 * Flattens text onto one line by replacing each "\r\n" pair with a space, e.g. "a\r\nb" gives "a
 * b". A lone \n or \r stays.
 */
using MvvmCross.Converters;
using System;
using System.Globalization;

namespace Renlaro.Eltaria.Mobile.Droid.Converters
{
    public class NoLineBreakConverter :
        MvxValueConverter<string>
    {
        protected override object Convert(string value, Type targetType, object parameter, CultureInfo culture)
        {
            return value.Replace("\r\n", " ");
        }
    }
}
