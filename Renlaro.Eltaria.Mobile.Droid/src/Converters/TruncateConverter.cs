/*
 * Shortens text at a word boundary to a length given as the binding parameter.
 */
using System;
using System.Globalization;

using MvvmCross.Converters;
using Eltaria.Mobile.Common.Extensions;

namespace Renlaro.Eltaria.Mobile.Droid.Converters
{
    public class TruncateConverter : MvxValueConverter<string, string>
    {
        protected override string Convert(string value, Type targetType, object parameter, CultureInfo culture)
        {
            int length;

            // The parameter must be a string holding an integer. Any other parameter, including
            // null, returns the text unchanged.
            if (int.TryParse(parameter as string, out length))
            {
                return value.TruncateAtWord(length, true);
            }
            
            return value;
        }
    }
}
