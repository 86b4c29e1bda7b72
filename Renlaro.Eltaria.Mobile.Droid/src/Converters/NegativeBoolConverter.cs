using MvvmCross.Converters;
using System;
using System.Globalization;

namespace Renlaro.Eltaria.Mobile.Droid.Converters
{
    /// <summary>
    /// Inverts a boolean for one-way bindings; ConvertBack throws NotSupportedException.
    /// </summary>
    public class NegativeBoolConverter : IMvxValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Unboxing fails for a null or non-bool value, so the source must be a bool.
            return !(bool)value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
