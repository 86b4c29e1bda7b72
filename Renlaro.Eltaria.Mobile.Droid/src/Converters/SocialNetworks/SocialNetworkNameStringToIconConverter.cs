/*
 * Builds an icon resource name from a social network name string; for example, "abc" becomes
 * "social_abc_logo_36dp". A blank name falls back to the fixed default logo name, and the name is
 * not lower-cased.
 */
using System;
using System.Globalization;
using MvvmCross.Converters;
using Eltaria.Mobile.Common.Extensions;

namespace Renlaro.Eltaria.Mobile.Droid.Converters.SocialNetworks
{
    public class SocialNetworkNameStringToIconConverter : MvxValueConverter<string, string>
    {
        protected override string Convert(string value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value.IsNotNullOrWhiteSpace())
            {
                return "social_" + value + "_logo_36dp";
            }

            return "social_eltaria_logo_36dp";
        }
    }
}
