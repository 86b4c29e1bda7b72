using System;
using System.Globalization;

using MvvmCross.Converters;

namespace Renlaro.Eltaria.Mobile.Droid.Converters
{
    /// <summary>
    /// Remove any html tag and convert &nsp; into space
    /// param lenght = default is 0 and used to truncate string in X chars
    /// </summary>
    public class TextPlainConverter : MvxValueConverter<string, string>
    {
        protected override string Convert(string value, Type targetType, object parameter, CultureInfo culture)
        {
            var length = 0;

            // A non-numeric parameter throws a FormatException here; a null parameter means no
            // truncation, with length 0.
            if (parameter != null)
            {
                length = int.Parse(parameter.ToString());
            }

            return global::Eltaria.Mobile.Core.Converters.TextPlainConverter.Convert(value, length);
        }
    }
}
