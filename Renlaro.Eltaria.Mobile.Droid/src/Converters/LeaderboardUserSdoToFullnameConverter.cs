/*
 * Builds a leaderboard user's display name by joining first and last name with a space. A null
 * part becomes empty text, so a FirstName of "X" with no LastName gives "X ".
 */
using Android.Views;
using MvvmCross.Converters;
using Eltaria.DataObject.User.Leaderboard;
using System;
using System.Globalization;

namespace Renlaro.Eltaria.Mobile.Droid.Converters
{
    public class LeaderboardUserSdoToFullnameConverter :
        MvxValueConverter<LeaderboardUserSdo, string>
    {
        protected override string Convert(LeaderboardUserSdo value, Type targetType, object parameter, CultureInfo culture)
        {
            return value.FirstName + " " + value.LastName;
        }
    }
}
