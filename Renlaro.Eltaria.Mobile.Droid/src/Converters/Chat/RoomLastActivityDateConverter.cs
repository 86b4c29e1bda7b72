/*
 * Hides the last-activity date when it equals DateTime.MinValue, the default of an unset DateTime,
 * and shows it for every other value, including dates far in the past.
 */
using System;
using System.Globalization;
using MvvmCross.Plugin.Visibility;
using MvvmCross.UI;

namespace Renlaro.Eltaria.Mobile.Droid.Converters.Chat
{
    public class RoomLastActivityDateConverter : MvxBaseVisibilityValueConverter<DateTime>
    {
        protected override MvxVisibility Convert(DateTime value, object parameter, CultureInfo culture)
        {
            if (value == DateTime.MinValue)
            {
                return MvxVisibility.Collapsed;
            }
            else
            {
                return MvxVisibility.Visible;
            }
        }
    }
}
