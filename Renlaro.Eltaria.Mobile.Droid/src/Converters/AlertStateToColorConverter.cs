/*
 * Colours a global notification by its state: ended alerts are light grey, active ones green and
 * planned ones yellow.
 */
using System;
using System.Drawing;
using System.Globalization;
using MvvmCross.Plugin.Color;
using Eltaria.DataObject.Notifications.Global;
using Xamarin.Essentials;

namespace Renlaro.Eltaria.Mobile.Droid.Converters
{
    public class AlertStateToColorConverter : MvxColorValueConverter<GlobalNotificationStateSdo>
    {
        protected override Color Convert(GlobalNotificationStateSdo value, object parameter, CultureInfo culture)
        {
            switch (value)
            {
                case GlobalNotificationStateSdo.Ended:
                    return Color.LightGray;

                case GlobalNotificationStateSdo.Active:
                    return Color.Green;

                case GlobalNotificationStateSdo.Planned:
                    return Color.Yellow;

                // Any state not listed above falls back to the same light grey as Ended.
                default:
                    return Color.LightGray;
            }
        }
    }
}
