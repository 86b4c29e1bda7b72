/*
 * Builds a draw label from a match prognosis by joining the localized draw text with its draw
 * percentage in parentheses. For example, a percentage of 30 gives the label followed by " (30%)".
 */
using System;
using System.Globalization;

using MvvmCross.Converters;

using Eltaria.Mobile.Core.ViewModels.Competition.SubViewModels;
using Eltaria.Mobile.EmbeddedResources;

namespace Renlaro.Eltaria.Mobile.Droid.Converters.CompetitionLeaderboardUser
{
    public class DrawPercentConverter : MvxValueConverter<MatchPrognosisViewModel, string>
    {
        protected override string Convert(MatchPrognosisViewModel value, Type targetType, object parameter, CultureInfo culture)
        {
            return $"{CompetitionStrings.TxtDrawLabel} ({value.DrawPercentage}%)";
        }
    }
}
