/*
 * Decides whether a view tied to a social network is visible, and the binding parameter switches
 * between normal and inverted modes. For Yammer the view shows unless the parameter is the string
 * "inverted" or a false bool. For any other network it shows only when the parameter is
 * "inverted".
 */
using System;
using System.Globalization;

using MvvmCross.Plugin.Visibility;
using MvvmCross.UI;

using Eltaria.DataObject.SocialNetwork;
using Eltaria.Mobile.Common.Extensions;

namespace Renlaro.Eltaria.Mobile.Droid.Converters
{
    public class YammerToVisibilityConverter : MvxBaseVisibilityValueConverter<SocialNetworkNameSdo>
    {
        protected override MvxVisibility Convert(SocialNetworkNameSdo value, object parameter, CultureInfo culture)
        {
            // The "as" cast gives null for a bool parameter, which is how the checks below tell a
            // string parameter from a bool one.
            var displayMode = parameter as string;

            if (value == SocialNetworkNameSdo.yammer)
            {
                // A non-string parameter is cast to bool and throws if it is not a bool. The
                // string "inverted" shows the view for every network except Yammer.
                if ((parameter != null) && (displayMode.IsNullOrWhiteSpace()))
                {
                    return (bool)parameter ? MvxVisibility.Visible : MvxVisibility.Collapsed;
                }

                if (displayMode.IsNotNullOrWhiteSpace())
                {
                    if (displayMode == "inverted")
                    {
                        return MvxVisibility.Collapsed;
                    }
                }

                // For Yammer, a null parameter, or a string other than "inverted", leaves the view
                // visible.
                return MvxVisibility.Visible;
            }

            if (displayMode.IsNullOrWhiteSpace())
            {
                return MvxVisibility.Collapsed;
            }

            // For networks other than Yammer, any non-empty string other than "inverted" also
            // collapses the view.
            if (displayMode == "inverted")
            {
                return MvxVisibility.Visible;
            }

            return MvxVisibility.Collapsed;
        }
    }
}
