/*
 * Shows a group's name with its first letter upper-cased. A null group gives null, because ?.
 * skips the whole call chain.
 */
using System;
using System.Globalization;

using MvvmCross.Converters;

using Eltaria.Mobile.Common.Extensions;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Social.Yammer;

namespace Renlaro.Eltaria.Mobile.Droid.Converters
{
    public class YammerGroupToTextConverter : MvxValueConverter<YammerGroup, string>
    {
        protected override string Convert(YammerGroup value, Type targetType, object parameter, CultureInfo culture)
        {
            return value?.Name.ToFirstLetterUpperCase();
        }
    }
}
