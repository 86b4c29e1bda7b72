/*
 * Adapts the shared core bool-to-visibility rule to MvvmCross visibility, collapsing the view
 * whenever that rule returns false.
 */
using System;
using System.Globalization;
using MvvmCross.Plugin.Visibility;
using MvvmCross.UI;

namespace Renlaro.Eltaria.Mobile.Droid.Converters
{
    public class BoolToVisibilityConverter : MvxBaseVisibilityValueConverter<bool>
    {
        protected override MvxVisibility Convert(bool value, object parameter, CultureInfo culture)
        {
            MvxVisibility visible = MvxVisibility.Collapsed;
            // Any non-null parameter asks the core rule to invert, whatever its value; even the
            // text "false" inverts.
            bool invert = parameter != null;

            if (global::Eltaria.Mobile.Core.Converters.BoolToVisibilityConverter.Convert(value, invert))
                visible = MvxVisibility.Visible;

            return visible;
        }
    }

}
