/*
 * Maps a boolean to Visible or Collapsed. Any non-null parameter flips the mapping, so true with a
 * parameter collapses and false with one shows.
 */
using System.Globalization;

using MvvmCross.Plugin.Visibility;
using MvvmCross.UI;

namespace Renlaro.Eltaria.Mobile.Droid.Converters
{
    public class VisibleGoneBooleanConverter : MvxBaseVisibilityValueConverter<bool>
    {
        protected override MvxVisibility Convert(bool value, object parameter, CultureInfo culture)
        {
            var reverse = (parameter != null);
            if (value)
            {
                return reverse ? MvxVisibility.Collapsed : MvxVisibility.Visible;
            }

            return reverse ? MvxVisibility.Visible : MvxVisibility.Collapsed;
        }
    }
}
