// Stands in for MvvmCross's Visibility plug-in: converters giving an MvxVisibility.
using System;
using System.Globalization;
using MvvmCross.Converters;
using MvvmCross.UI;

namespace MvvmCross.Plugin.Visibility
{
    public abstract class MvxBaseVisibilityValueConverter : MvxValueConverter
    {
        /// <summary>
        /// This stub returns the MvxVisibility itself, where MvvmCross converts it to the
        /// platform's native visibility value.
        /// </summary>
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => Convert(value, parameter, culture);

        protected abstract MvxVisibility Convert(object value, object parameter, CultureInfo culture);
    }

    public abstract class MvxBaseVisibilityValueConverter<T> : MvxBaseVisibilityValueConverter
    {
        protected sealed override MvxVisibility Convert(object value, object parameter, CultureInfo culture)
            => Convert(value == null ? default : (T)value, parameter, culture);

        protected abstract MvxVisibility Convert(T value, object parameter, CultureInfo culture);
    }
}
