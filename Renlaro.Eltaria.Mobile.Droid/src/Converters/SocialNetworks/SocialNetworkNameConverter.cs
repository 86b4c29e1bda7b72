/*
 * Turns a nullable social network enum into display text. Null gives an empty string, nativemobile
 * gives the native share label, and any other member gives its enum name passed through
 * ToFirstLetterUpperCase.
 */
using System;
using System.Globalization;
using MvvmCross.Converters;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.EmbeddedResources;

namespace Renlaro.Eltaria.Mobile.Droid.Converters.SocialNetworks
{
    public class SocialNetworkNameConverter : MvxValueConverter<SocialNetworkNameSdo?, string>
    {
        protected override string Convert(SocialNetworkNameSdo? value, Type targetType, object parameter, CultureInfo culture)
        {
            if(value != null)
            {
                if(value == SocialNetworkNameSdo.nativemobile)
                {
                    return ShareControl.TxtNativeShareLabel;
                }
                return value.ToString().ToFirstLetterUpperCase();
            }
            return string.Empty;
        }
    }
}
