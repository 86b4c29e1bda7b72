using System;
using System.Globalization;

using MvvmCross.Converters;
using Eltaria.Mobile.Common.Extensions;


namespace Renlaro.Eltaria.Mobile.Droid.Converters
{
    /// <summary>
    /// Value Converter used to convert a DateTime ondisplay UTC Time ago
    /// </summary>
    public class RelativeDateTimeConverter : MvxValueConverter<DateTime, string>
    {
        /// <summary>
        /// Shows the value as a relative "time ago" text read as UTC; a local-time value would come
        /// out shifted by the device offset.
        /// </summary>
        protected override string Convert(DateTime value, Type targetType, object parameter, CultureInfo culture)
        {
            return value.TimeAgoUtc();
        }
    }
}
