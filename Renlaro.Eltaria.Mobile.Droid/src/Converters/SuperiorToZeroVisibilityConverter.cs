using System;
using System.Globalization;

using MvvmCross.Plugin.Visibility;
using MvvmCross.UI;

namespace Renlaro.Eltaria.Mobile.Droid.Converters
{
    /// <summary>
    /// Converts an integer t oa visibility between visible (>0) and collapsed (<=0)
    /// </summary>
    public class SuperiorToZeroVisibilityConverter : MvxBaseVisibilityValueConverter<int>
    {
        protected override MvxVisibility Convert(int value, object parameter, CultureInfo culture)
        {
            // Zero and negative counts both collapse the view, so a badge showing 0 is never
            // drawn.
            return value > 0 ? MvxVisibility.Visible : MvxVisibility.Collapsed;
        }
    }
}
