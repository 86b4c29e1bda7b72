/*
 * Formats an integer bonus for display. Positive values get a leading plus, so 5 becomes "+5", and
 * zero or any negative value shows "0".
 */
using System;
using System.Globalization;

using MvvmCross.Converters;

namespace Renlaro.Eltaria.Mobile.Droid.Converters.CompetitionLeaderboardUser
{
    public class BonusToLabelConverter : MvxValueConverter<int, string>
    {
        protected override string Convert(int value, Type targetType, object parameter, CultureInfo culture)
        {
            return value > 0 ? $"+{value}" : "0";
        }
    }
}
