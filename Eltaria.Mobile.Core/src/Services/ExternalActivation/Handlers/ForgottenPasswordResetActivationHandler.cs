/*
 * Opens the password-update screen with the key extracted from a forgotten-password link, without
 * checking for a connected user. If that navigation throws, the error is logged and the app falls
 * back to the preloading screen when the current device's OS value is not DeviceName.Mobile, or to
 * the access home screen when it is.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using MvvmCross;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.ViewModels.Access;
using Eltaria.Mobile.Core.ViewModels.Access.Password;
using Eltaria.Mobile.Core.ViewModels.Preloading;
using Eltaria.DataObject.ApiClients;

namespace Eltaria.Mobile.Core.Services.ExternalActivation.Handlers
{
    internal class ForgottenPasswordResetActivationHandler : ExternalActivationHandler
    {
        public override async Task Process(string message, CancellationToken ct)
        {
            // The key is extracted outside the try block, so an exception here propagates to the
            // caller instead of triggering the fallback navigation.
            var key = ExternalActivationUtils.GetForgottenPasswordKey(message);

            try
            {
                await NavigationService.Instance
                    .Navigate<ForgottenPasswordUpdateViewModel, ForgottenPasswordUpdateViewModel.Navigation>(
                        new ForgottenPasswordUpdateViewModel.Navigation(key));

            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);

                if (EltariaApp.Instance.CurrentDevice.Os != DeviceName.Mobile)
                {
                    await NavigationService.Instance.Navigate<PreLoadingViewModel>();
                }
                else
                {
                    await NavigationService.Instance.Navigate<AccessHomeViewModel>();
                }
            }
        }
    }
}
