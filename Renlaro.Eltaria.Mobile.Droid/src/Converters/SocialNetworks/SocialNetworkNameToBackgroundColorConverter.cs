/*
 * Gives a background color for a social network. It takes the ARGB value from
 * GetSocialNetworkColor and rebuilds it as a System.Drawing.Color for the color plugin.
 */
using System;
using System.Drawing;
using System.Globalization;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using MvvmCross.Plugin.Color;
using Eltaria.DataObject.SocialNetwork;

namespace Renlaro.Eltaria.Mobile.Droid.Converters.SocialNetworks
{
    public class SocialNetworkNameToBackgroundColorConverter : MvxColorValueConverter<SocialNetworkNameSdo>
    {
        protected override Color Convert(SocialNetworkNameSdo value, object parameter, CultureInfo culture)
        {
            return Color.FromArgb(value.GetSocialNetworkColor().ToArgb());
        }
    }
}
