/*
 * Enables a control only when the bound text has content other than whitespace. Null, empty or
 * whitespace-only text gives false.
 */
using System;
using System.Globalization;

using MvvmCross.Converters;

using Eltaria.Mobile.Common.Extensions;

namespace Renlaro.Eltaria.Mobile.Droid.Converters
{
    public class TextNotEmptyToEnabledConverter : MvxValueConverter<string, Boolean>
    {
        protected override bool Convert(string value, Type targetType, object parameter, CultureInfo culture)
        {
            return value.IsNotNullOrWhiteSpace();
        }
    }
}
