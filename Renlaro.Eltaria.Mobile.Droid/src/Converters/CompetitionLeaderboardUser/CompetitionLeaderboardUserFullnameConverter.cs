/*
 * Joins a leaderboard user's first and last names with one space; a null view model gives an empty
 * string.
 */
using System;
using System.Globalization;
using Renlaro.Eltaria.Mobile.Droid.ViewModels.Competition;
using MvvmCross.Converters;

namespace Renlaro.Eltaria.Mobile.Droid.Converters.CompetitionLeaderboardUser
{
    public class CompetitionLeaderboardUserFullnameConverter : MvxValueConverter<CompetitionLeaderboardUserViewModel, string>
    {
        protected override string Convert(CompetitionLeaderboardUserViewModel value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null)
            {
                // Null name parts concatenate as empty, so first name A with a null last name
                // gives "A " with a trailing space.
                return value.User.Firstname + " " + value.User.Lastname;
            }
            return string.Empty;
        }
    }
}
