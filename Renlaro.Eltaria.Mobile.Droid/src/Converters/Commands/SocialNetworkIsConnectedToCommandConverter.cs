/*
 * Picks the command for a social network button from its connected flag, with the connection view
 * model supplied as the binding parameter. A connected network gets a command that asks the parent
 * to confirm removing the connection. An unconnected one gets a command that asks the parent to
 * add the matching access provider.
 */
using System;
using System.Globalization;
using System.Windows.Input;
using MvvmCross.Commands;
using MvvmCross.Converters;
using Eltaria.DataObject.AuthAndRegister;
using Eltaria.DataObject.Extensions;
using Eltaria.Mobile.Core.ViewModels.User;

namespace Renlaro.Eltaria.Mobile.Droid.Converters.Commands
{
    public class SocialNetworkIsConnectedToCommandConverter : MvxValueConverter<bool, ICommand>
    {
        protected override ICommand Convert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            var socialNetworkConnectionViewModel = parameter as SocialNetworkConnectionViewModel;
            // The branch is chosen at conversion time, so a change of the flag needs a new
            // conversion to swap the command.
            if (value)
            {
                return new MvxAsyncCommand(async () =>
                {
                    await socialNetworkConnectionViewModel?.Parent.ShowConfirmRemoveSocialConnectionCommand.ExecuteAsync(socialNetworkConnectionViewModel.Connection);
                });
            }

            else
            {
                return new MvxAsyncCommand(async () =>
                {
                    if (socialNetworkConnectionViewModel != null)
                    {
                        // The name is parsed ignoring case; an unknown name leaves HasValue false,
                        // and nothing is run.
                        var accessProviderTypeSdo = socialNetworkConnectionViewModel.Connection.SocialNetworkName.ToEnumSafe<AccessProviderTypeSdo>(ignoreCase: true);
                        if (accessProviderTypeSdo.HasValue)
                        {
                            await socialNetworkConnectionViewModel?.Parent.AddProviderCommand.ExecuteAsync(accessProviderTypeSdo.Value);
                        }
                    }
                });
            }
        }
    }
}
