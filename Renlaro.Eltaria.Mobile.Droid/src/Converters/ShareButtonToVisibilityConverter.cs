/*
 * Shows a share button only when the binding parameter names the post's network.
 */
using System;
using System.Globalization;

using MvvmCross.Plugin.Visibility;
using MvvmCross.UI;
using Eltaria.DataObject.SocialNetwork;

namespace Renlaro.Eltaria.Mobile.Droid.Converters
{
    public class ShareButtonToVisibilityConverter : MvxBaseVisibilityValueConverter<SocialNetworkNameSdo>
    {
        protected override MvxVisibility Convert(SocialNetworkNameSdo value, object parameter, CultureInfo culture)
        {
            var visibility = MvxVisibility.Collapsed;

            // The parameter must be a string equal to the enum member's name, for example
            // "twitter", to match value.ToString(). Any other parameter, or none, leaves the
            // button collapsed.
            if ((parameter != null) && (parameter.Equals(value.ToString())))
            {
                visibility = MvxVisibility.Visible;
            }

            return visibility;
        }
    }
}
