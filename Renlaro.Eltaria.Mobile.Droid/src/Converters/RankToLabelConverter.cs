/*
 * Formats a leaderboard rank as a label by prefixing a hash sign, e.g. 3 becomes "#3".
 */
using System;
using System.Globalization;
using Android.Views;
using MvvmCross.Converters;

namespace Renlaro.Eltaria.Mobile.Droid.Converters
{
    public class RankToLabelConverter :
        MvxValueConverter<int, string>
    {
        protected override string Convert(int value, Type targetType, object parameter, CultureInfo culture)
        {
            return "#" + value.ToString();
        }
    }
}
