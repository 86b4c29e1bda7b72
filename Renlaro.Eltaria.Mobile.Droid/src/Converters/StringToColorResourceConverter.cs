/*
 * Turns a colour name into an Android colour resource id through the ToColorResourceId extension.
 */
using System;
using System.Globalization;

using MvvmCross.Converters;
using Eltaria.Mobile.Common.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Extensions;

namespace Renlaro.Eltaria.Mobile.Droid.Converters
{
    public class StringToColorResourceConverter : MvxValueConverter<string, int>
    {
        protected override int Convert(string value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null, empty or whitespace text returns int.MinValue instead of looking up a resource
            // id.
            if (value.IsNullOrWhiteSpace())
            {
                return int.MinValue;
            }

            return value.ToColorResourceId();
        }
    }
}
