// Stands in for MvvmCross's Color plug-in: converters giving a System.Drawing.Color.
using System;
using System.Globalization;
using MvvmCross.Converters;

namespace MvvmCross.Plugin.Color
{
    public abstract class MvxColorValueConverter : MvxValueConverter
    {
        /// <summary>
        /// This stub returns the System.Drawing.Color itself, where MvvmCross converts it to the
        /// platform's native color.
        /// </summary>
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => Convert(value, parameter, culture);

        protected abstract System.Drawing.Color Convert(object value, object parameter, CultureInfo culture);
    }

    public abstract class MvxColorValueConverter<T> : MvxColorValueConverter
    {
        protected sealed override System.Drawing.Color Convert(object value, object parameter, CultureInfo culture)
            => Convert(value == null ? default : (T)value, parameter, culture);

        protected abstract System.Drawing.Color Convert(T value, object parameter, CultureInfo culture);
    }
}
