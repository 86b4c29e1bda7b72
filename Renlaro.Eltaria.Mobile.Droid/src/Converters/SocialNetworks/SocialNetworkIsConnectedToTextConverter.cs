/*
 * Gives the connect or disconnect button text from the connected flag. Both texts come from the
 * networks view model passed as the binding parameter.
 */
using System;
using System.Globalization;
using MvvmCross.Converters;
using Eltaria.Mobile.Core.ViewModels.NewUserProfile;

namespace Renlaro.Eltaria.Mobile.Droid.Converters.SocialNetworks
{
    public class SocialNetworkIsConnectedToTextConverter : MvxValueConverter<bool, string>
    {
        protected override string Convert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            // Any other parameter, including null, yields an empty string whatever the flag.
            if(!(parameter is NewUserProfileEditNetworksViewModel networksViewModel))
            {
                return string.Empty;
            }
            if (value)
            {
                return  networksViewModel.TxtDisconnectButton;
            }

            return networksViewModel.TxtConnectButton;
        }
    }
}
