/*
 * Maps a boxed bool to bottom bar visibility. True shows the view, while false, null or any
 * non-bool value collapses it, so an unset binding keeps the bar hidden.
 */
using System;
using System.Globalization;
using MvvmCross.Plugin.Visibility;
using MvvmCross.UI;

namespace Renlaro.Eltaria.Mobile.Droid.Converters.BottomBar
{
    public class BottomBarVisibilityConverter : MvxBaseVisibilityValueConverter
    {
        protected override MvxVisibility Convert(object value, object parameter, CultureInfo culture)
        {
            if (value is bool)
            {
                var boolValue = (bool)value;
                if (boolValue)
                {
                    return MvxVisibility.Visible;
                } 

                return MvxVisibility.Collapsed;
            }

            return MvxVisibility.Collapsed;
        }
    }
}
