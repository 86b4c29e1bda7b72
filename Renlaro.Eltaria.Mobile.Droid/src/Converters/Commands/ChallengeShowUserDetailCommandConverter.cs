/*
 * Builds a command that opens the detail of the user highlighted by a challenge dashboard entry.
 * When run, it switches on the dashboard's Type and checks that the object really is the subclass
 * for that rank band. It then passes that subclass's User to the view model's
 * ShowUserDetailCommand.
 */
using System;
using System.Globalization;
using System.Windows.Input;
using MvvmCross.Commands;
using MvvmCross.Converters;
using Eltaria.DataObject.Challenges.UserFocusedDashboards;
using Eltaria.Mobile.Core.ViewModels.Challenges;

namespace Renlaro.Eltaria.Mobile.Droid.Converters.Commands
{
    public class ChallengeShowUserDetailCommandConverter : MvxValueConverter<UserFocusedDashboardViewModel, ICommand>
    {
        protected override ICommand Convert(UserFocusedDashboardViewModel value, Type targetType, object parameter, CultureInfo culture)
        {
            return new MvxCommand(() =>
            {
                // Type is read when the command executes, not at conversion. A Type outside the
                // three rank bands, or an object whose class does not match its Type, leaves the
                // command without effect.
                switch (value.UserFocusedDashboard.Type)
                {
                    case ChallengeUserFocusedDashboardTypeSdo.User1st:
                        // Challenge best user first rank
                        if (value.UserFocusedDashboard is ChallengeUser1stDashboardSdo challengeUserFocuredDashboardSdo1stRank)
                        {
                            value.ShowUserDetailCommand.Execute(challengeUserFocuredDashboardSdo1stRank.User);
                        }
                        break;

                    case ChallengeUserFocusedDashboardTypeSdo.User2nd3rd:
                        // Challenge best user second rank and third rank
                        if (value.UserFocusedDashboard is ChallengeUser2nd3rdDashboardSdo challengeUserFocuredDashboardSdo2ndAnd3RdRank)
                        {
                            value.ShowUserDetailCommand.Execute(challengeUserFocuredDashboardSdo2ndAnd3RdRank.User);
                        }
                        break;

                    case ChallengeUserFocusedDashboardTypeSdo.User4th10th:
                        // Challenge best user fourth to tenth rank
                        if (value.UserFocusedDashboard is ChallengeUser4th10thDashboardSdo challengeUserFocuredDashboardSdo4ThTo10thRank)
                        {
                            value.ShowUserDetailCommand.Execute(challengeUserFocuredDashboardSdo4ThTo10thRank.User);
                        }
                        break;
                }
            });
        }
    }
}
