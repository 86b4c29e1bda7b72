/*
 * Returns a command that asks the connection's parent view model to show the confirmation for
 * removing this social connection, passing the Connection object.
 */
using System;
using System.Globalization;
using System.Windows.Input;
using MvvmCross.Commands;
using MvvmCross.Converters;
using Eltaria.Mobile.Core.ViewModels.User;

namespace Renlaro.Eltaria.Mobile.Droid.Converters.Commands
{
    public class ShowConfirmRemoveSocialNetworkCommandConverter : MvxValueConverter<SocialNetworkConnectionViewModel, ICommand>
    {
        protected override ICommand Convert(SocialNetworkConnectionViewModel value, Type targetType, object parameter, CultureInfo culture)
        {
            return new MvxCommand(() =>
            {
                // Connection is read when the command runs, so the confirmation targets the
                // connection held at that moment.
                value.Parent.ShowConfirmRemoveSocialConnectionCommand.Execute(value.Connection);
            });
        }
    }
}
