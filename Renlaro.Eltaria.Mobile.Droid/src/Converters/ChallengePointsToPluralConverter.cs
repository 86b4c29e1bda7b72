/*
 * Picks the localization key for the points label: plural when the count is above one, singular
 * for one, zero or negative counts.
 */
using System;
using System.Globalization;
using MvvmCross.Converters;

namespace Renlaro.Eltaria.Mobile.Droid.Converters
{
    public class ChallengePointsToPluralConverter : MvxValueConverter<int, string>
    {
        protected override string Convert(int value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value > 1)
            {
                return $"Challenges.Challenges:TxtPointsLabel";
            }

            return $"Challenges.Challenges:TxtPointLabel";
        }
    }
}
