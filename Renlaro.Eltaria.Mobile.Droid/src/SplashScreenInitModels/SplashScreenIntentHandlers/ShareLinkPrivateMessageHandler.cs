using System;
using Android.App;
using Android.Content;
using Renlaro.Eltaria.Mobile.Droid.SplashScreenInitModels.SplashScreenIntentHandlers.Base;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.ViewModels.Chat;

namespace Renlaro.Eltaria.Mobile.Droid.SplashScreenInitModels.SplashScreenIntentHandlers
{
    /// <summary>
    /// A link shared from another app to a private message: it opens the chat's share screen with
    /// it, where the user picks the room or colleague.
    /// </summary>
    public class ShareLinkPrivateMessageHandler : ISplashScreenIntentHandler
    {
        public async void Handle(Intent intent, Activity activity)
        {
            try
            {
                var url = intent.GetStringExtra(Intent.ExtraText);
                if (string.IsNullOrWhiteSpace(url))
                {
                    return;
                }

                await NavigationService.Instance.Navigate<ChatShareLinkViewModel, ChatShareLinkViewModel.Navigation>(
                    new ChatShareLinkViewModel.Navigation(url));
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
            }
        }
    }
}
