/*
 * Returns an async command that opens the detail of the view model's current user.
 */
using System;
using System.Globalization;
using Renlaro.Eltaria.Mobile.Droid.ViewModels.Competition;
using MvvmCross.Commands;
using MvvmCross.Converters;

namespace Renlaro.Eltaria.Mobile.Droid.Converters.Commands.Competition
{
    public class UserDetailCommandConverter : MvxValueConverter<CompetitionGeneralInfosViewModel, IMvxAsyncCommand>
    {
        protected override IMvxAsyncCommand Convert(CompetitionGeneralInfosViewModel value, Type targetType, object parameter, CultureInfo culture)
        {
            return new MvxAsyncCommand(async () =>
            {
                // CurrentUser is read at execution time, so the command follows whichever user is
                // current when it runs, not the one current at binding.
                await value.ShowUserDetailCommand.ExecuteAsync(value.CurrentUser);
            });
        }
    }
}
