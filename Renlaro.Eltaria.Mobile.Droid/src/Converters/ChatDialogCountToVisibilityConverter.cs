/*
 * Shows a chat dialog count indicator only for a positive count; zero and negative counts collapse
 * it.
 */
using System;
using System.Globalization;
using MvvmCross.Plugin.Visibility;
using MvvmCross.UI;

namespace Renlaro.Eltaria.Mobile.Droid.Converters
{
    public class ChatDialogCountToVisibilityConverter : MvxBaseVisibilityValueConverter<Int32>
    {
        protected override MvxVisibility Convert(int value, object parameter, CultureInfo culture)
        {
            if (value > 0)
            {
                return MvxVisibility.Visible;
            }
            return MvxVisibility.Collapsed;
        }
    }
}
