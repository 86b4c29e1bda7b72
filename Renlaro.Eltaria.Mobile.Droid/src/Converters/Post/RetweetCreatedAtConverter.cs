/*
 * Renders a retweet's age as " · " followed by relative UTC time. DateTime.MinValue gives an empty
 * string, so no separator is shown.
 */
using System;
using System.Globalization;

using MvvmCross.Converters;

using Eltaria.Mobile.Common.Extensions;

namespace Renlaro.Eltaria.Mobile.Droid.Converters.Post
{
    public class RetweetCreatedAtConverter : MvxValueConverter<DateTime, string>
    {
        protected override string Convert(DateTime value, Type targetType, object parameter, CultureInfo culture)
        {
            return value != DateTime.MinValue ? " · " + value.TimeAgoUtc() : string.Empty;
        }
    }
}
