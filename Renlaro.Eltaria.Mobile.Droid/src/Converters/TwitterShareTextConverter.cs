/*
 * Picks a button label from a network name. Only the exact, case-sensitive "twitter" gives
 * "Retweet", and every other value, null included, gives "Tweet".
 */
using System;
using System.Globalization;

using MvvmCross.Converters;

namespace Renlaro.Eltaria.Mobile.Droid.Converters
{
    public class TwitterShareTextConverter : MvxValueConverter<string, string>
    {
        protected override string Convert(string value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == "twitter")
            {
                return "Retweet";
            }

            return "Tweet";
        }
    }

}
