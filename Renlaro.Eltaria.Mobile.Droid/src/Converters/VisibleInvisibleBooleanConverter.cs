/*
 * Maps a boolean to Visible or Hidden, which keeps layout space, instead of Collapsed. Any
 * non-null parameter inverts the mapping.
 */
using System.Globalization;

using MvvmCross.Plugin.Visibility;
using MvvmCross.UI;

namespace Renlaro.Eltaria.Mobile.Droid.Converters
{
    public class VisibleInvisibleBooleanConverter : MvxBaseVisibilityValueConverter<bool>
    {
        protected override MvxVisibility Convert(bool value, object parameter, CultureInfo culture)
        {
            var reverse = (parameter != null);
            if (value)
            {
                return reverse ? MvxVisibility.Hidden : MvxVisibility.Visible;
            }

            return reverse ? MvxVisibility.Visible : MvxVisibility.Hidden;
        }
    }
}
