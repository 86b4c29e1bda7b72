/*
 * Wraps a social network connection in an async command that asks the parent view model to add the
 * matching access provider.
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
    public class AddProviderCommandConverter : MvxValueConverter<SocialNetworkConnectionViewModel, ICommand>
    {
        protected override ICommand Convert(SocialNetworkConnectionViewModel value, Type targetType, object parameter, CultureInfo culture)
        {
            return new MvxAsyncCommand(async ()=>
            {
                // The connection's network name is parsed ignoring case when the command runs.
                // Only a parsed value is forwarded; otherwise executing the command does nothing.
                var accessProviderTypeSdo = value.Connection.SocialNetworkName.ToEnumSafe<AccessProviderTypeSdo>(ignoreCase: true);
                if (accessProviderTypeSdo.HasValue)
                {
                    await value.Parent.AddProviderCommand.ExecuteAsync(accessProviderTypeSdo.Value);
                }
            });
        }
    }
}
