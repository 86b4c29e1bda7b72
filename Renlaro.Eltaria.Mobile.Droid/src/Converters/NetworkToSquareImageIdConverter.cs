/*
 * Maps a social network to a drawable id. It lowercases the enum name, appends square and resolves
 * the result through ToDrawableResourceId, so a member named Twitter looks up twittersquare.
 */
using System;
using System.Globalization;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using MvvmCross.Converters;
using Eltaria.DataObject.SocialNetwork;

namespace Renlaro.Eltaria.Mobile.Droid.Converters
{
    public class NetworkToSquareImageIdConverter : MvxValueConverter<SocialNetworkNameSdo, int>
    {
        protected override int Convert(SocialNetworkNameSdo value, Type targetType, object parameter, CultureInfo culture)
        {
            return (value.ToString().ToLowerInvariant() + "square").ToDrawableResourceId();
        }
    }
}
