/*
 * Converts a string to Visible or Collapsed. The string test is left to the core converter of the
 * same name, aliased here as StringConverter.
 */
using System;
using System.Globalization;

using MvvmCross.Plugin.Visibility;
using MvvmCross.UI;
using Eltaria.Mobile.Common.Extensions;
using StringConverter = Eltaria.Mobile.Core.Converters.StringToVisibilityConverter;

namespace Renlaro.Eltaria.Mobile.Droid.Converters
{
    public class StringToVisibilityConverter : MvxBaseVisibilityValueConverter<string>
    {
        protected override MvxVisibility Convert(string value, object parameter, CultureInfo culture)
        {
            var visibility = MvxVisibility.Collapsed;
            // Any non-null parameter, whatever its value, sets the reverse flag passed to the core
            // test.
            var reverse = (parameter != null);

            if (StringConverter.Convert(value, reverse))
            {
                visibility = MvxVisibility.Visible;
            }

            return visibility;
        }
    }
}
