/*
 * Chooses the hint key for the channel suggestion field. A mandatory channel gets the mandatory
 * hint key, and otherwise the plain hint key is returned.
 */
using System;
using System.Globalization;

using MvvmCross.Converters;

namespace Renlaro.Eltaria.Mobile.Droid.Converters.SuggestChannelsView
{
    public class ChannelMandatoryToHintConverter : MvxValueConverter<bool, string>
    {
        protected override string Convert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value)
            {
                return "WriteContent:TxtSuggestChannelMandatoryHint";
            }

            return "WriteContent:TxtSuggestChannelHint";
        }
    }
}
