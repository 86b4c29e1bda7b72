/*
 * Returns a background resource name for a challenge rank. Ranks 1 to 3 get challenge_user_top3;
 * any other rank, 0 and negatives included, gets challenge_user_10.
 */
using System;
using System.Globalization;
using MvvmCross.Converters;

namespace Renlaro.Eltaria.Mobile.Droid.Converters
{
    public class ChallengeRankToBackgroundColorConverter : MvxValueConverter<int, string>
    {
        protected override string Convert(int value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value >= 1 && value <= 3)
            {
                return "challenge_user_top3";
            }

            return "challenge_user_10";
        }
    }
}
