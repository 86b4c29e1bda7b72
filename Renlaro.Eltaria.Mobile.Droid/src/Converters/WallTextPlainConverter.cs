using System;
using System.Globalization;

using MvvmCross.Converters;

using Eltaria.DataObject.Post;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.Converters;

namespace Renlaro.Eltaria.Mobile.Droid.Converters
{
    public class WallTextPlainConverter : MvxValueConverter<EltariaPostSdo, string>
    {
        protected override string Convert(EltariaPostSdo value, Type targetType, object parameter, CultureInfo culture)
        {
            // Eltaria posts show their title as the body. Posts from other networks are stripped
            // to plain text and truncated at 320 characters.
            if(value.SocialNetwork() == SocialNetworkNameSdo.eltaria)
            {
                return value.Title;
            }

            return global::Eltaria.Mobile.Core.Converters.TextPlainConverter.Convert(value.WallText(), 320);
        }
    }
}
