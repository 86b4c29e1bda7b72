/*
 * Prefixes a username with "@", so "abc" becomes "@abc". A null value gives just "@".
 */
using System;
using System.Globalization;

using MvvmCross.Converters;

namespace Renlaro.Eltaria.Mobile.Droid.Converters.Post
{
    public class TwitterUsernameConverter : MvxValueConverter<string, string>
    {
        protected override string Convert(string value, Type targetType, object parameter, CultureInfo culture)
        {
            return $"@{value}";
        }
    }
}
