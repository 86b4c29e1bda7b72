using System;
using System.Globalization;

using MvvmCross.Plugin.Visibility;
using MvvmCross.UI;
using Eltaria.Mobile.Common.Extensions;

namespace Renlaro.Eltaria.Mobile.Droid.Converters
{
    /// <summary>
    /// Value Converter to use between a string and a visibility MvxVisibility.Visible if string contains visible text and MvxVisibility.Hidden if not
    /// </summary>
    public class StringToInvisibleVisibleConverter : MvxBaseVisibilityValueConverter<string>
    {
        /// <summary>
        /// Hidden keeps the layout space reserved, unlike Collapsed, so surrounding views do not
        /// shift when the text is empty.
        /// </summary>
        protected override MvxVisibility Convert(string value, object parameter, CultureInfo culture)
        {
            if (value.IsNullOrWhiteSpace())
            {
                return MvxVisibility.Hidden;
            }

            return MvxVisibility.Visible;
        }
    }
}
