/*
 * Chooses between two fixed label strings by count. Only values above 1 pick the plural one, so 0,
 * 1 and negatives all give the singular.
 */
using MvvmCross.Converters;
using System;
using System.Globalization;

namespace Renlaro.Eltaria.Mobile.Droid.Converters.Challenges
{
    public class  ChallengeLikesToPluralConverter : MvxValueConverter<int, string>
    {
        protected override string Convert(int value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value > 1)
            {
                return "Challenges.Challenges:TxtLikesLabel";
            }

            return "Challenges.Challenges:TxtLikeLabel";
        }
    }
}
