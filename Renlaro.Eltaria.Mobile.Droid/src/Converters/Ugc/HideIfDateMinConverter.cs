/*
 * Hides a date view when the date is unset. Only exactly DateTime.MinValue collapses it, and any
 * other value, even one tick later, stays visible; the comparison ignores DateTimeKind.
 */
using System;
using System.Globalization;
using MvvmCross.Converters;
using MvvmCross.Plugin.Visibility;
using MvvmCross.UI;

namespace Renlaro.Eltaria.Mobile.Droid.Converters.Ugc
{
    public class HideIfDateMinConverter : MvxBaseVisibilityValueConverter<DateTime>
    {
        protected override MvxVisibility Convert(DateTime value, object parameter, CultureInfo culture)
        {
            MvxVisibility visibility = MvxVisibility.Visible;
            if (value == DateTime.MinValue)
            {
                visibility = MvxVisibility.Collapsed;
            }

            return visibility;
        }
    }
}
