/*
 * Formats the first participant's short name with its percentage. For example, "ABC" and 42 give
 * "ABC (42%)", and the percentage is inserted as is.
 */
using System;
using System.Globalization;
using MvvmCross.Converters;
using Eltaria.Mobile.Core.ViewModels.Competition.SubViewModels;

namespace Renlaro.Eltaria.Mobile.Droid.Converters.CompetitionLeaderboardUser
{
    public class Participant1ShortNamePercentConverter : MvxValueConverter<MatchPrognosisViewModel, string>
    {
        protected override string Convert(MatchPrognosisViewModel value, Type targetType, object parameter, CultureInfo culture)
        {
            return string.Format("{0} ({1}%)", value.Participant1ShortName, value.Participant1Percentage);
        }
    }
}
