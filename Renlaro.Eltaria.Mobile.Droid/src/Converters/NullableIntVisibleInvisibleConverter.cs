/*
 * Hides a view for a null int but keeps its layout space, since it returns Hidden rather than
 * Collapsed. Any value, zero included, makes the view visible.
 */
using System;
using System.Globalization;
using MvvmCross.Plugin.Visibility;
using MvvmCross.UI;

namespace Renlaro.Eltaria.Mobile.Droid.Converters
{
    public class NullableIntVisibleInvisibleConverter : MvxBaseVisibilityValueConverter<int?>
    {
        protected override MvxVisibility Convert(int? value, object parameter, CultureInfo culture)
        {
            if (!value.HasValue)
            {
                return MvxVisibility.Hidden;
            }

            return MvxVisibility.Visible;
        }
    }
}
