/*
 * Formats a date with the short time pattern of the current UI culture, for example 14:05 or 2:05
 * PM. The culture passed in by the binding is ignored.
 */
using System;
using System.Globalization;
using MvvmCross.Converters;
using Eltaria.Mobile.Core.Services.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Converters
{
    public class DateToHourStringConverter : MvxValueConverter<DateTime, string>
    {
        protected override string Convert(DateTime value, Type targetType, object parameter, CultureInfo culture)
        {
            return value.ToString("t", CultureInfo.CurrentUICulture);
        }
    }
}
