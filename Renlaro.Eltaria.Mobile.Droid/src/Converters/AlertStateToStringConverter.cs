/*
 * Turns an alert item into the text shown for its state. Ended and planned alerts get fixed
 * localized labels, and an active alert shows the item's own Percentage text.
 */
using System;
using System.Globalization;
using Eltaria.Mobile.Core.Services.Theme;
using Microcharts;
using MvvmCross.Converters;
using Eltaria.DataObject.Notifications.Global;
using Eltaria.Mobile.Core.ViewModels.Admin.AdminAlerts;
using Eltaria.Mobile.EmbeddedResources;
using Xamarin.Essentials;

namespace Renlaro.Eltaria.Mobile.Droid.Converters
{
    public class AlertStateToStringConverter : MvxValueConverter<AlertItemViewModel, string>
    {
        protected override string Convert(AlertItemViewModel value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null item yields an empty string, so a binding evaluated before the item is set
            // shows nothing.
            if (value == null)
            {
                return string.Empty;
            }

            switch (value.State)
            {
                case GlobalNotificationStateSdo.Ended:
                    return AdminAlert.TxtAdminAlertEndedStateLabel;

                case GlobalNotificationStateSdo.Active:
                    return value.Percentage;

                case GlobalNotificationStateSdo.Planned:
                    return AdminAlert.TxtAdminAlertPlannedStateLabel;

                default:
                    // Unlisted states also give an empty string, the same as a null item.
                    return "";
            }
        }
    }
}
