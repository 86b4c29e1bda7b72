/*
 * Picks the plain title text shown for a post on the wall. The social network is read from the
 * post through the SocialNetwork extension. Posts from the two Eltaria networks get an empty
 * title, while posts from all other networks pass their Title through unchanged.
 */
using System;
using System.Globalization;

using MvvmCross.Converters;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.Converters;

namespace Renlaro.Eltaria.Mobile.Droid.Converters
{
    public class WallTitlePlainConverter : MvxValueConverter<EltariaPostSdo, string>
    {
        protected override string Convert(EltariaPostSdo value, Type targetType, object parameter, CultureInfo culture)
        {
            var socialNetwork = value.SocialNetwork();

            // Both Eltaria variants give an empty title, because their title is already used as
            // the body text.
            switch (socialNetwork)
            {
                case SocialNetworkNameSdo.eltaria:
                case SocialNetworkNameSdo.Eltaria_Test:
                    return string.Empty;

                default:
                    return value.Title;
            }
        }
    }
}
