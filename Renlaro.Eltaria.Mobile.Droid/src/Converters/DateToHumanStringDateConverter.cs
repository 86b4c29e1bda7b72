/*
 * Renders a date as relative time text through the shared TimeAgoUtc extension, passing the value
 * on without converting it.
 */
using System;
using System.Globalization;
using MvvmCross.Converters;
using Eltaria.Mobile.Common.Extensions;

namespace Renlaro.Eltaria.Mobile.Droid.Converters
{
    public class DateToHumanStringDateConverter : MvxValueConverter<DateTime, string>
    {
        protected override string Convert(DateTime value, Type targetType, object parameter, CultureInfo culture)
        {
            return value.TimeAgoUtc();
        }
    }
}
