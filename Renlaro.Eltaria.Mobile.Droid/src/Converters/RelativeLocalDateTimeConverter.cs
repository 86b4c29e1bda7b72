using System;
using System.Globalization;

using MvvmCross.Converters;
using Eltaria.Mobile.Common.Extensions;

namespace Renlaro.Eltaria.Mobile.Droid.Converters
{
    /// <summary>
    /// Value Converter used to convert a DateTime ondisplay Local Time ago
    /// </summary>
    public class RelativeLocalDateTimeConverter : MvxValueConverter<DateTime, string>
    {
        /// <summary>
        /// Shows the value as a relative "time ago" text read as local time; use
        /// RelativeDateTimeConverter when the value is stored in UTC.
        /// </summary>
        protected override string Convert(DateTime value, Type targetType, object parameter, CultureInfo culture)
        {
            return value.TimeAgoLocal();
        }
    }
}
