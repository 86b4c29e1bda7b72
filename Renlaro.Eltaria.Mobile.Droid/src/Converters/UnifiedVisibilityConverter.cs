/*
 * Maps any bound object to Visible or Collapsed using the core UnifiedVisibilityConverter test.
 */
using System.Globalization;

using MvvmCross.Plugin.Visibility;
using MvvmCross.UI;

namespace Renlaro.Eltaria.Mobile.Droid.Converters
{
    public class UnifiedVisibilityConverter : MvxBaseVisibilityValueConverter
    {
        protected override MvxVisibility Convert(object value, object parameter, CultureInfo culture)
        {
            var visibility = MvxVisibility.Collapsed;
            // A non-null parameter of any value asks the core test to reverse its result.
            var reverse = (parameter != null);

            if (global::Eltaria.Mobile.Core.Converters.UnifiedVisibilityConverter.Convert(value, reverse))
            {
                visibility = MvxVisibility.Visible;
            }

            return visibility;
        }
    }
}
