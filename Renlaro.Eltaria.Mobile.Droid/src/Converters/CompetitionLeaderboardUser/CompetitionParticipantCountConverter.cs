/*
 * Formats a participant count into the localized participants label.
 */
using System;
using System.Globalization;
using MvvmCross.Converters;
using Eltaria.Mobile.EmbeddedResources;

namespace Renlaro.Eltaria.Mobile.Droid.Converters.CompetitionLeaderboardUser
{
    public class CompetitionParticipantCountConverter : MvxValueConverter<int, string>
    {
        protected override string Convert(int value, Type targetType, object parameter, CultureInfo culture)
        {
            // string.Format here uses the current thread culture; the culture argument passed to
            // Convert is not used.
            return string.Format(CompetitionStrings.TxtParticipantsNumberLabel, value);
        }
    }
}
